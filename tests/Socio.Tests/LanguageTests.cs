/*
 * Checks the language toggle by sending the ninth toolbar button through the form's click handler.
 * One press writes en to lang.cfg and switches the text strings, the page paths, and the titles of
 * both new and existing dialogs to English. A second press writes ru and returns to Russian. The
 * finally block closes the form even when an assertion fails.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Socio.Tests
{
	public class LanguageTests
	{
		[Fact]
		public void TheLanguageButtonSwitchesTheTextsAndWritesLangCfg()
		{
			MainForm form = Ui.Start();
			ToolBar bar = Ui.Get<ToolBar>(form, "toolBar");
			string cfg = AppData.getPath("lang.cfg");
			try
			{
				Ui.Call(form, "toolBar_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[8]));
				Assert.Equal("en", File.ReadAllText(cfg).Trim());
				Assert.Equal("All categories", AppData.GetTextString("AllCategories"));
				Assert.EndsWith("/data/en/start.html", AppData.getURI("start.html").AbsolutePath);
				Assert.Equal("Person", new PersonEdit().Text);
				Assert.Equal("Details", Ui.Get<Form>(form, "detailsDialog").Text);
				Ui.Call(form, "toolBar_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[8]));
				Assert.Equal("ru", File.ReadAllText(cfg).Trim());
				Assert.Equal("Все категории", AppData.GetTextString("AllCategories"));
			}
			finally
			{
				form.Close();
				form.Dispose();
			}
		}
	}
}
