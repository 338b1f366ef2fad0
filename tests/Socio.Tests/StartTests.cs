/*
 * Tests start-up and the database file. The main form's tabs and list come from the people saved
 * by Ui.Fresh, and closing the form writes the file again. loadPersons restores every stored field
 * of a person and turns an empty file into an empty list. It also reports a damaged file, whose
 * bytes survive as a .bak after the next save, and it reads a file that another stream holds open
 * for reading.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Socio.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainFormOpensOnTheSavedListAndClosingSavesIt()
		{
			MainForm form = Ui.Start(Ui.Person("Анна", SocioType.SEI));
			TabControl tabs = Ui.Get<TabControl>(form, "tabMain");
			Assert.Equal(new[] { "Инфо", "Люди", "Отношения" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text, tabs.TabPages[2].Text });
			ListView list = Ui.Get<ListView>(form, "listPersons");
			Assert.Equal("Анна", list.Items[0].Text);
			Assert.Equal("СЭИ", list.Items[0].SubItems[1].Text);
			// Deleting the file first makes its existence afterwards proof that closing saved it.
			File.Delete(Ui.DbFile);
			form.Close();
			form.Dispose();
			Assert.True(File.Exists(Ui.DbFile));
		}

		[Fact]
		public void APersonComesBackWholeFromTheDatabaseFile()
		{
			Ui.Fresh();
			PersonItem p = Ui.Person("Борис", SocioType.LIE, "работа");
			p.Precision = 87;
			p.Notes = "заметка";
			p.TestRes.e = 3;
			p.TestRes.pmax = 4;
			p.TestRes.quickTest = true;
			AppData.addPerson(p);
			AppData.loadPersons();
			PersonItem q = AppData.Person(0);
			// NotSame shows q was read back from the file rather than being the object that was
			// added.
			Assert.NotSame(p, q);
			Assert.Equal(new object[] { "Борис", SocioType.LIE, 87, "работа", "заметка", 3, 4, true, p.Date.ToString() },
				new object[] { q.Name, q.Type, q.Precision, q.Category, q.Notes, q.TestRes.e, q.TestRes.pmax, q.TestRes.quickTest, q.Date.ToString() });
		}

		[Fact]
		public void AnEmptyDatabaseFileGivesAnEmptyList()
		{
			Ui.Fresh(Ui.Person("Анна", SocioType.SEI));
			File.WriteAllBytes(Ui.DbFile, new byte[0]);
			Ui.Run(AppData.loadPersons);
			Assert.Equal(0, AppData.PersonsCount);
		}

		[Fact]
		public void ADamagedDatabaseFileGivesTheReadErrorAndAnEmptyList()
		{
			Ui.Fresh(Ui.Person("Анна", SocioType.SEI), Ui.Person("Борис", SocioType.LIE));
			byte[] whole = File.ReadAllBytes(Ui.DbFile);
			// Only the first seven bytes are kept, which cuts the file short.
			byte[] damaged = { whole[0], whole[1], whole[2], whole[3], whole[4], whole[5], whole[6] };
			File.WriteAllBytes(Ui.DbFile, damaged);
			Ui.Answer("OK");
			Ui.Run(AppData.loadPersons);
			Assert.Equal("Ошибка чтения файла", Ui.Seen[0]);
			Assert.Equal(0, AppData.PersonsCount);
			AppData.savePersons();
			Assert.Equal(damaged, File.ReadAllBytes(Ui.DbFile + ".bak"));
		}

		[Fact]
		public void ADatabaseFileThatAnotherProgramReadsStillLoads()
		{
			Ui.Fresh(Ui.Person("Анна", SocioType.SEI));
			// This stream lets others only read, so the load succeeds only if it opens the file
			// for reading alone.
			using (new FileStream(Ui.DbFile, FileMode.Open, FileAccess.Read, FileShare.Read))
				Ui.Run(AppData.loadPersons);
			Assert.Equal(1, AppData.PersonsCount);
		}
	}
}
