/*
 * Tests the People tab: the list and its category filter, the buttons and context menu, the add,
 * edit, delete, export and import commands, and the relations tab they lead to. Commands that open
 * dialogs run through Ui.Run. Before each one, the test queues, in order, the PersonEdit actions,
 * message box answers and file choices it will meet. Ui.Seen then holds the titles of those
 * dialogs in opening order. Rows flattens the list into name, type and precision text so results
 * compare in one string.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Socio.Tests
{
	/// <summary>
	/// xUnit calls Dispose after each test, closing the form Open started. Every test here calls
	/// Open.
	/// </summary>
	public class PeopleTests : IDisposable
	{
		MainForm form;

		void Open(params PersonItem[] people)
		{
			form = Ui.Start(people);
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
		}

		ListView List { get { return Ui.Get<ListView>(form, "listPersons"); } }

		string Rows()
		{
			return string.Join("; ", List.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text));
		}

		/// <summary>
		/// Selects exactly the named rows and deselects all others, so a call with no names clears
		/// the selection.
		/// </summary>
		void Select(params string[] names)
		{
			foreach (ListViewItem item in List.Items)
				item.Selected = names.Contains(item.Text);
			Ui.Pump(100);
		}

		/// <summary>
		/// Clicks that may open a modal dialog go through Ui.Run so the queued answers reach that
		/// dialog.
		/// </summary>
		void Click(string control)
		{
			Ui.Run(() => Ui.Click(form, control));
		}

		void Menu(string item)
		{
			Ui.Run(() => Ui.Get<MenuItem>(form, item).PerformClick());
		}

		/// <summary>
		/// Returns a PersonEdit answer that types the name, picks the type by its index in cbType,
		/// sets precision 70 and presses OK. The list then shows that 70.
		/// </summary>
		static Action<Form> FillPerson(string name, int type)
		{
			return f =>
			{
				Ui.Get<TextBox>(f, "tbName").Text = name;
				Ui.Get<ComboBox>(f, "cbType").SelectedIndex = type;
				Ui.Get<NumericUpDown>(f, "numProbability").Value = 70;
				Ui.Click(f, "bOk");
			};
		}

		int InfoTab { get { return Ui.Get<TabControl>(form, "tabMain").SelectedIndex; } }

		[Fact]
		public void ThePeopleListShowsEachPersonAndTheCategoryComboFiltersIt()
		{
			Open(Ui.Person("Анна", SocioType.SEI, "работа"), Ui.Person("Борис", SocioType.LIE, "семья"), Ui.Person("Вера", SocioType.ILE));
			Assert.Equal("Анна СЭИ 100%; Борис ЛИЭ 100%; Вера ИЛЭ 100%", Rows());
			// People made by Ui.Person show today's date in short form.
			Assert.Equal(DateTime.Now.ToShortDateString(), List.Items[0].SubItems[3].Text);
			ComboBox cats = Ui.Get<ComboBox>(form, "cbPeopleCats");
			// The combo holds the all-categories entry and then each category in use. The person
			// with the empty category adds no entry.
			Assert.Equal(new object[] { "Все категории", "работа", "семья" }, cats.Items.Cast<object>().ToArray());
			// Index 2 is the second category, which leaves only the person in it.
			cats.SelectedIndex = 2;
			Assert.Equal("Борис ЛИЭ 100%", Rows());
			cats.SelectedIndex = 0;
			Assert.Equal(3, List.Items.Count);
		}

		[Fact]
		public void TheButtonsAndTheContextMenuFollowTheSelection()
		{
			Open(Ui.Person("Анна", SocioType.SEI), Ui.Person("Борис", SocioType.LIE));
			Select();
			// The context menu's items are set when it pops up, so the handler is called before
			// they are read.
			Ui.Call(form, "menuPeople_Popup", null, EventArgs.Empty);
			Assert.False(Ui.Get<Control>(form, "bPeopleEdit").Enabled);
			Assert.False(Ui.Get<MenuItem>(form, "menuPeopleDelete").Enabled);
			Select("Анна");
			Ui.Call(form, "menuPeople_Popup", null, EventArgs.Empty);
			Assert.True(Ui.Get<Control>(form, "bPeopleEdit").Enabled);
			Assert.True(Ui.Get<MenuItem>(form, "menuPeopleDelete").Enabled);
			Select("Анна", "Борис");
			// Details acts on one person only, while Delete accepts several.
			Assert.False(Ui.Get<Control>(form, "bPeopleDetails").Enabled);
			Assert.True(Ui.Get<Control>(form, "bPeopleDelete").Enabled);
		}

		[Fact]
		public void AToolbarButtonPassesOnItsMouseEventsAndPaintsItsNewSizeWhole()
		{
			Open();
			Control add = Ui.Get<Control>(form, "bPeopleAdd");
			int events = 0;
			add.MouseDown += delegate { events++; };
			add.MouseUp += delegate { events++; };
			// Calling the overrides directly must still raise MouseDown and MouseUp, each counted
			// once.
			Ui.Call(add, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
			Ui.Call(add, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
			Assert.Equal(2, events);
			// The bitmap is 60 wide. The first paint uses the old width, and then the button is
			// widened to 60 and painted again.
			Bitmap shot = new Bitmap(60, add.Height);
			Action paint = () =>
			{
				using (Graphics g = Graphics.FromImage(shot))
					Ui.Call(add, "OnPaint", new PaintEventArgs(g, add.ClientRectangle));
			};
			paint();
			add.Width = 60;
			paint();
			// Pixel 55 lies in the widened part. It matches the parent's back colour only if the
			// second paint covered the whole new width.
			Assert.Equal(add.Parent.BackColor.ToArgb(), shot.GetPixel(55, add.Height / 2).ToArgb());
		}

		[Fact]
		public void AddPutsTheTypedPersonInTheListAndOkWaitsForAName()
		{
			Open();
			Ui.Expect("PersonEdit", f =>
			{
				// OK stays off until a name is typed.
				Assert.False(Ui.Get<Button>(f, "bOk").Enabled);
				// All 16 types are listed, so SocioType values serve as combo indices.
				Assert.Equal(16, Ui.Get<ComboBox>(f, "cbType").Items.Count);
				Ui.Get<TextBox>(f, "tbCategory").Text = "работа";
				FillPerson("Анна", (int)SocioType.EII)(f);
			});
			Click("bPeopleAdd");
			Assert.Equal("Анна ЭИИ 70%", Rows());
			Assert.Equal("работа", AppData.Person(0).Category);
		}

		[Fact]
		public void AddingAnExistingNameReplacesThePersonOnlyAfterOk()
		{
			Open(Ui.Person("Анна", SocioType.SEI));
			// The name differs only in case yet counts as existing. Adding asks a replace
			// question, and Cancel keeps the old person.
			Ui.Expect("PersonEdit", FillPerson("анна", (int)SocioType.LII));
			Ui.Answer("Cancel");
			Menu("menuPeopleAdd");
			// Seen[0] is the PersonEdit dialog and Seen[1] the replace question.
			Assert.Equal("Замена", Ui.Seen[1]);
			Assert.Equal("Анна СЭИ 100%", Rows());
			Ui.Expect("PersonEdit", FillPerson("анна", (int)SocioType.LII));
			Ui.Answer("OK");
			Menu("menuPeopleAdd");
			// After OK, the new person replaces the old one and keeps the typed case.
			Assert.Equal("анна ЛИИ 70%", Rows());
		}

		[Fact]
		public void EditChangesTheSelectedPerson()
		{
			Open(Ui.Person("Анна", SocioType.SEI, "работа"), Ui.Person("Борис", SocioType.LIE));
			Select("Анна");
			Ui.Expect("PersonEdit", f =>
			{
				Assert.Equal("Анна", Ui.Get<TextBox>(f, "tbName").Text);
				Assert.Equal("работа", Ui.Get<TextBox>(f, "tbCategory").Text);
				Assert.Equal((int)SocioType.SEI, Ui.Get<ComboBox>(f, "cbType").SelectedIndex);
				FillPerson("Алла", (int)SocioType.ESE)(f);
			});
			Click("bPeopleEdit");
			// The edited person keeps the first row under the new name.
			Assert.Equal("Алла ЭСЭ 70%; Борис ЛИЭ 100%", Rows());
		}

		[Fact]
		public void EditOntoAnotherPersonsNameIsRefusedAndChangesNothing()
		{
			Open(Ui.Person("Анна", SocioType.SEI), Ui.Person("Борис", SocioType.LIE));
			Select("Анна");
			// A rename onto another person's name, in any case, brings up the Переименование
			// message and leaves both people unchanged.
			Ui.Expect("PersonEdit", FillPerson("БОРИС", (int)SocioType.ESE));
			Ui.Answer("OK");
			Menu("menuPeopleModify");
			Assert.Equal("Переименование", Ui.Seen[1]);
			Assert.Equal("Анна СЭИ 100%; Борис ЛИЭ 100%", Rows());
		}

		[Fact]
		public void DeleteRemovesTheSelectedPersonAfterYes()
		{
			Open(Ui.Person("Анна", SocioType.SEI), Ui.Person("Борис", SocioType.LIE));
			Select("Анна");
			// No keeps both people. Yes then deletes, and the button and the menu lead to the same
			// question.
			Ui.Answer("No");
			Click("bPeopleDelete");
			Assert.Equal(2, AppData.PersonsCount);
			Ui.Answer("Yes");
			Menu("menuPeopleDelete");
			Assert.Equal("Удаление", Ui.Seen[0]);
			Assert.Equal("Борис ЛИЭ 100%", Rows());
			// Reloading shows that the delete also reached the database file.
			AppData.loadPersons();
			Assert.Equal(1, AppData.PersonsCount);
		}

		[Fact]
		public void TypeInfoOpensTheInfoTab()
		{
			Open(Ui.Person("Анна", SocioType.SEI));
			Select("Анна");
			Click("bPeopleTypeInfo");
			Assert.Equal(0, InfoTab);
		}

		[Fact]
		public void RelationsOfAPersonPutThePersonOnTheFirstSide()
		{
			Open(Ui.Person("Анна", SocioType.SEI), Ui.Person("Борис", SocioType.LIE));
			// Cleared first, to show that menuPeopleRels checks it again.
			Ui.Get<CheckBox>(form, "checkRel1Person").Checked = false;
			Select("Борис");
			Menu("menuPeopleRels");
			Assert.Equal(2, InfoTab);
			Assert.True(Ui.Get<CheckBox>(form, "checkRel1Person").Checked);
			// The selected person fills the first side, and LIE against SEI gives Противоречие.
			Assert.Equal("Борис - ЛИЭ", Ui.Get<ComboBox>(form, "cbRel1").Text);
			Assert.Equal("Противоречие", Ui.Get<Label>(form, "lRel1Res").Text);
		}

		[Fact]
		public void TheRelationsTabNamesTheRelationFromEachSide()
		{
			Open(Ui.Person("Анна", SocioType.ILE));
			// With the box off, cbRel2 lists the 16 types rather than the single person, so
			// SocioType serves as its index.
			Ui.Get<CheckBox>(form, "checkRel2Person").Checked = false;
			ComboBox two = Ui.Get<ComboBox>(form, "cbRel2");
			Assert.Equal(16, two.Items.Count);
			two.SelectedIndex = (int)SocioType.EIE;
			// Each label names the relation from its own side, so the two labels differ for this
			// pair.
			Assert.Equal("Заказчик", Ui.Get<Label>(form, "lRel1Res").Text);
			Assert.Equal("Подзаказный", Ui.Get<Label>(form, "lRel2Res").Text);
			Click("bRelShow");
			Assert.Equal(0, InfoTab);
			Ui.Get<TabControl>(form, "tabMain").SelectedIndex = 2;
			Click("bRels2TypeInfo");
			Assert.Equal(0, InfoTab);
		}

		[Fact]
		public void ExportWritesTheSelectedPeopleAndImportReadsThemBack()
		{
			// A new temporary name keeps each run from meeting an earlier export.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".snp");
			Open(Ui.Person("Анна", SocioType.SEI), Ui.Person("Борис", SocioType.LIE), Ui.Person("Вера", SocioType.ILE));
			Select("Анна", "Вера");
			// The file choice is queued before the menu command that opens the save dialog.
			Ui.ChooseFile(file);
			Menu("menuPeopleExport");
			Select("Анна");
			Ui.Answer("Yes");
			Click("bPeopleDelete");
			Assert.Equal("Борис ЛИЭ 100%; Вера ИЛЭ 100%", Rows());
			Ui.ChooseFile(file);
			// Importing finds the kept person already listed, and No leaves that person as is. The
			// deleted person comes back without a question. Seen[0] is the file dialog.
			Ui.Answer("No");
			Menu("menuPeopleImport");
			Assert.Equal("Анна СЭИ 100%; Борис ЛИЭ 100%; Вера ИЛЭ 100%", Rows());
			Assert.Equal("Замена", Ui.Seen[1]);
		}

		[Fact]
		public void ImportAsksAboutEachClashingNameAndReplacesOnYes()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".snp");
			Open(Ui.Person("Анна", SocioType.LII), Ui.Person("Борис", SocioType.LII), Ui.Person("Вера", SocioType.LII));
			Select("Анна", "Борис", "Вера");
			Ui.ChooseFile(file);
			Menu("menuPeopleExport");
			// The people are replaced straight in AppData with two clashing names; the import
			// refreshes the form's list.
			AppData.Persons.Clear();
			AppData.addPerson(Ui.Person("Анна", SocioType.SEI));
			AppData.addPerson(Ui.Person("Вера", SocioType.SEI));
			Ui.ChooseFile(file);
			// Answers go to the clashes in file order. Yes replaces the first clashing person with
			// LII and No keeps the second as SEI. The person not present is added without a
			// question.
			Ui.Answer("Yes");
			Ui.Answer("No");
			Menu("menuPeopleImport");
			Assert.Equal("Анна ЛИИ 100%; Борис ЛИИ 100%; Вера СЭИ 100%", Rows());
		}

		[Fact]
		public void ATruncatedFileGivesTheReadErrorAndKeepsThePeopleReadBeforeIt()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".snp");
			Open(Ui.Person("Анна", SocioType.SEI), Ui.Person("Борис", SocioType.LIE));
			Select("Анна", "Борис");
			Ui.ChooseFile(file);
			Menu("menuPeopleExport");
			byte[] whole = File.ReadAllBytes(file);
			// Cutting the last 10 bytes leaves the first record readable and the second broken.
			File.WriteAllBytes(file, whole.Take(whole.Length - 10).ToArray());
			AppData.Persons.Clear();
			Ui.ChooseFile(file);
			Ui.Answer("OK");
			Menu("menuPeopleImport");
			// The read error follows the file dialog, and the person read before the break stays
			// listed.
			Assert.Equal("Ошибка чтения файла", Ui.Seen[1]);
			Assert.Equal("Анна СЭИ 100%", Rows());
		}
	}
}
