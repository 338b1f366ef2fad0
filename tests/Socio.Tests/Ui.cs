using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Socio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Socio.Tests
{
	/// <summary>
	/// Drives the program's forms from tests: reads private members, clicks controls, and answers
	/// the modal dialogs and message boxes that a call opens, in the order they are expected.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, All).GetValue(o);
		}

		public static object Call(object o, string method, params object[] args)
		{
			MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length);
			try { return m.Invoke(o, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		public static void Click(Control c)
		{
			Call(c, "OnClick", EventArgs.Empty);
		}

		public static void Click(object form, string button)
		{
			Click(Get<Control>(form, button));
		}

		public static string DbFile
		{
			get { return (string)typeof(AppData).GetField("dbFileName", All).GetValue(null); }
		}

		/// <summary>
		/// Starts the program on an empty list, or on the given people, in Russian.
		/// </summary>
		public static void Fresh(params PersonItem[] people)
		{
			if (DbFile != null)
				File.Delete(DbFile);
			File.Delete(Path.Combine(Path.GetDirectoryName(typeof(AppData).Assembly.Location), "data", "lang.cfg"));
			AppData.Initialize();
			AppData.Persons.Clear();
			foreach (PersonItem p in people)
				AppData.addPerson(p);
		}

		/// <summary>
		/// Starts the main window on these people, showing the People tab.
		/// </summary>
		public static MainForm Start(params PersonItem[] people)
		{
			Fresh(people);
			MainForm form = new MainForm();
			form.Show();
			Get<TabControl>(form, "tabMain").SelectedIndex = 1;
			Pump();
			return form;
		}

		public static PersonItem Person(string name, SocioType type, string category = "")
		{
			PersonItem p = new PersonItem();
			p.Name = name;
			p.Type = type;
			p.Category = category;
			p.Precision = 100;
			return p;
		}

		class Step
		{
			public string Form;
			public Action<Form> Act;
		}

		static readonly Queue<Step> steps = new Queue<Step>();
		public static readonly List<string> Seen = new List<string>();

		/// <summary>
		/// The next dialog to open is of this class (MessageBoxForm for a message box); act answers it.
		/// </summary>
		public static void Expect(string form, Action<Form> act)
		{
			steps.Enqueue(new Step { Form = form, Act = act });
		}

		/// <summary>
		/// Answers a message box by the button with this text (OK, Yes, No, Cancel).
		/// </summary>
		public static void Answer(string button)
		{
			Expect("MessageBoxForm", f => Find<Button>(f).First(b => b.Text.Replace("&", "") == button).PerformClick());
		}

		/// <summary>
		/// Answers Mono's open or save file dialog with this file.
		/// </summary>
		public static void ChooseFile(string path)
		{
			Expect("DialogForm", f =>
			{
				Find<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*.")).Text = path;
				Find<Button>(f).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
			});
		}

		static IEnumerable<T> Find<T>(Control c) where T : Control
		{
			foreach (Control child in c.Controls)
			{
				if (child is T) yield return (T)child;
				foreach (T b in Find<T>(child)) yield return b;
			}
		}

		/// <summary>
		/// Runs the call while a timer answers the expected dialogs; fails if one never opened.
		/// </summary>
		public static void Run(Action call)
		{
			Seen.Clear();
			Exception failure = null;
			DateTime start = DateTime.Now;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal || f.GetType().Name == "MessageBoxForm" && f.Visible);
				if (top == null)
					return;
				if (steps.Count > 0 && top.GetType().Name == steps.Peek().Form)
				{
					Step step = steps.Dequeue();
					Seen.Add(top.Text);
					start = DateTime.Now;
					// Run outside the tick, so that a dialog the action opens is answered too.
					top.BeginInvoke((Action)delegate
					{
						try { step.Act(top); }
						catch (Exception e)
						{
							failure = failure ?? e;
							top.Close();
						}
					});
				}
				else if ((DateTime.Now - start).TotalSeconds > 10)
				{
					Seen.Add("unexpected: " + top.GetType().Name + " " + top.Text);
					start = DateTime.Now;
					top.Close();
				}
			};
			timer.Start();
			try { call(); }
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			if (failure != null)
			{
				steps.Clear();
				throw new Exception("in a dialog: " + failure.Message, failure);
			}
			string left = string.Join(", ", steps.Select(s => s.Form));
			steps.Clear();
			Assert.True(left.Length == 0, "dialogs that never opened: " + left + "; seen: " + string.Join(" | ", Seen));
		}

		/// <summary>
		/// Pumps events until the condition holds, at most a few seconds.
		/// </summary>
		public static void Until(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!condition() && DateTime.Now < end)
				Pump(20);
		}

		/// <summary>
		/// Lets the forms handle their pending events (activation, painting).
		/// </summary>
		public static void Pump(int ms = 300)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
