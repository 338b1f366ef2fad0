/*
 * Tests the person details dialog through the main window. Open starts the form on the given
 * people and selects the first row. Details queues an action and clicks the Details button inside
 * Ui.Run, which applies the action once the dialog's person box is filled. The click returns only
 * after the dialog closes, so each action has to end with the dialog closed, either by f.Close or
 * by a button that closes it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Socio.Tests
{
	/// <summary>
	/// xUnit makes a new instance for each test and calls Dispose after it, which closes the form
	/// that Open started.
	/// </summary>
	public class DetailsTests : IDisposable
	{
		/// <summary>
		/// Set by Open and closed by Dispose.
		/// </summary>
		MainForm form;

		/// <summary>
		/// A tested person: extravert 3 of 3, sensing 2 of 2, then half of each other pair.
		/// </summary>
		static PersonItem Tested(string name)
		{
			PersonItem p = Ui.Person(name, SocioType.SEE);
			ResultScale r = p.TestRes;
			r.e = 3; r.emax = 3; r.imax = 3;
			r.s = 2; r.smax = 2; r.nmax = 2;
			r.t = 1; r.f = 1; r.tmax = 2; r.fmax = 2;
			r.j = 1; r.p = 1; r.jmax = 2; r.pmax = 2;
			return p;
		}

		/// <summary>
		/// Selecting row 0 makes the first person the one the Details button acts on. The pump lets
		/// the selection events run before any click.
		/// </summary>
		void Open(params PersonItem[] people)
		{
			form = Ui.Start(people);
			ListView list = Ui.Get<ListView>(form, "listPersons");
			list.Items[0].Selected = true;
			Ui.Pump(100);
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
		}

		/// <summary>
		/// Opens the details of the first person from the Details button; act runs once the dialog is filled.
		/// </summary>
		void Details(Action<Form> act)
		{
			Ui.Expect("DetailsDialog", f =>
			{
				// Acting before tbPerson has text would read an empty dialog. Ui.Until gives up
				// after five seconds.
				Ui.Until(() => Ui.Get<TextBox>(f, "tbPerson").Text.Length > 0);
				act(f);
			});
			Ui.Run(() => Ui.Click(form, "bPeopleDetails"));
		}

		/// <summary>
		/// Pumping after the change lets the tab control handle the switch before the page's
		/// controls are read.
		/// </summary>
		static void Page(Form f, int page)
		{
			Ui.Get<TabControl>(f, "tabDetails").SelectedIndex = page;
			Ui.Pump(100);
		}

		/// <summary>
		/// Column 0 is the item text itself, because SubItems[0] holds it.
		/// </summary>
		static string[] Column(ListView list, int column)
		{
			return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
		}

		[Fact]
		public void DetailsRankTheTypesAndChangingTheTypeShowsInTheList()
		{
			Open(Tested("Анна"), Ui.Person("Борис", SocioType.ILE));
			Details(f =>
			{
				Assert.Equal("Сенсорно-этический экстраверт (СЭЭ) (100%)", Ui.Get<TextBox>(f, "tbType").Text);
				Assert.True(Ui.Get<Panel>(f, "panelScales").Visible);
				// A full extravert score puts the EI bar at 0, while the even t/f split puts the
				// TF bar at 99, half of its 198 width.
				Assert.Equal(new[] { 0, 198 }, new[] { Ui.Get<Panel>(f, "panelEI").Left, Ui.Get<Panel>(f, "panelEI").Width });
				Assert.Equal(new[] { 99, 198 }, new[] { Ui.Get<Panel>(f, "panelTF").Left, Ui.Get<Panel>(f, "panelTF").Width });
				Page(f, 1);
				ListView types = Ui.Get<ListView>(f, "listTypes");
				// Full e and s with even f/t and j/p give each extravert sensing type 250 + 250 +
				// 125 + 125 = 750, shown as 75%. Tied types keep declaration order. The fifth type
				// loses a full pole and drops to 500, shown as 50%.
				Assert.Equal(new[] { "ЭСЭ", "СЛЭ", "СЭЭ", "ЛСЭ" }, Column(types, 0).Take(4));
				Assert.Equal(new[] { "75%", "75%", "75%", "75%", "50%" }, Column(types, 1).Take(5));
				// Item 1 is SLE. Changing the type updates tbCurType and the relation names on the
				// relations page.
				types.Items[1].Selected = true;
				Ui.Click(f, "bChangeType");
				Assert.Equal("Сенсорно-логический экстраверт (СЛЭ)", Ui.Get<TextBox>(f, "tbCurType").Text);
				ListView rels = Ui.Get<ListView>(f, "listRels");
				Assert.Equal(new[] { "Анна", "Борис" }, Column(rels, 0));
				// The first row is the person against her own new type. The second is SLE against
				// ILE.
				Assert.Equal(new[] { "Тождественные", "Деловые" }, Column(rels, 1));
				f.Close();
			});
			// Once the dialog closes, the main list shows the chosen type with its ranking
			// percentage.
			Assert.Equal("СЛЭ", Ui.Get<ListView>(form, "listPersons").Items[0].SubItems[1].Text);
			Assert.Equal("75%", Ui.Get<ListView>(form, "listPersons").Items[0].SubItems[2].Text);
		}

		[Fact]
		public void NotesTypedInTheDialogAreKeptAndSaved()
		{
			Open(Tested("Анна"));
			Details(f =>
			{
				// Page 3 holds the notes box.
				Page(f, 3);
				Ui.Get<TextBox>(f, "tbNotes").Text = "любит шахматы";
				f.Close();
			});
			// Waits until closing the dialog has stored the notes in the person.
			Ui.Until(() => AppData.Person(0).Notes.Length > 0);
			Assert.Equal("любит шахматы", AppData.Person(0).Notes);
			Details(f =>
			{
				Assert.Equal("любит шахматы", Ui.Get<TextBox>(f, "tbNotes").Text);
				f.Close();
			});
			// Reloading from the database file shows the notes were saved, not only kept in
			// memory.
			AppData.loadPersons();
			Assert.Equal("любит шахматы", AppData.Person(0).Notes);
		}

		[Fact]
		public void TheTypeAndRelationButtonsCloseTheDialogOnThePage()
		{
			Open(Tested("Анна"), Ui.Person("Борис", SocioType.ILE));
			Details(f =>
			{
				Page(f, 1);
				Ui.Get<ListView>(f, "listTypes").Items[2].Selected = true;
				// bShowType closes the dialog by itself, and the main window then shows the Info
				// tab.
				Ui.Click(f, "bShowType");
			});
			Assert.Equal(0, Ui.Get<TabControl>(form, "tabMain").SelectedIndex);
			// Returns to the People tab before the dialog is opened again.
			Ui.Get<TabControl>(form, "tabMain").SelectedIndex = 1;
			Ui.Pump(100);
			Details(f =>
			{
				// A new opening starts with redirectToType cleared.
				Assert.False(Ui.Get<bool>(f, "redirectToType"));
				Page(f, 2);
				Ui.Get<ListView>(f, "listRels").Items[1].Selected = true;
				Ui.Click(f, "bShowRels");
				// Row 1 is the ILE person, and SEE against ILE is read back as srSuperego.
				Assert.Equal(SocioRelations.srSuperego, Ui.Get<SocioRelations>(f, "redirectRels"));
			});
			Assert.Equal(0, Ui.Get<TabControl>(form, "tabMain").SelectedIndex);
		}

		[Fact]
		public void APersonWithoutATestHasNoBarsAndNoTypesTab()
		{
			// Ui.Person leaves the test scores empty, so the scales are hidden and the types page
			// is off and empty.
			Open(Ui.Person("Борис", SocioType.ILE));
			Details(f =>
			{
				Assert.False(Ui.Get<Panel>(f, "panelScales").Visible);
				Assert.False(Ui.Get<TabPage>(f, "tabPageTypes").Enabled);
				Assert.Equal(0, Ui.Get<ListView>(f, "listTypes").Items.Count);
				Assert.Equal("Интуитивно-логический экстраверт (ИЛЭ) (100%)", Ui.Get<TextBox>(f, "tbType").Text);
				f.Close();
			});
		}

		[Fact]
		public void TiedTypesKeepTheirOrderOfDeclaration()
		{
			PersonItem p = Ui.Person("Вера", SocioType.ILE);
			ResultScale r = p.TestRes;
			r.e = 3; r.emax = 3; r.imax = 3;
			r.s = r.n = r.t = r.f = r.j = r.p = 1;
			r.smax = r.nmax = r.tmax = r.fmax = r.jmax = r.pmax = 2;
			Open(p);
			Details(f =>
			{
				// Only e is decided, so every extravert scores 250 + 3 × 125 = 625 and every
				// introvert 375. Each group of eight ties and keeps the SocioType declaration
				// order.
				Assert.Equal(new[] { "ИЛЭ", "ЭСЭ", "ЭИЭ", "СЛЭ", "СЭЭ", "ЛИЭ", "ЛСЭ", "ИЭЭ", "СЭИ", "ЛИИ", "ЛСИ", "ИЭИ", "ИЛИ", "ЭСИ", "ЭИИ", "СЛИ" },
					Column(Ui.Get<ListView>(f, "listTypes"), 0));
				f.Close();
			});
		}
	}
}
