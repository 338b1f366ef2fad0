/*
 * Checks page lookup and the info tab's history without loading any page. The first test resolves
 * every fixed, type and relation page through AppData.getURI and expects an existing file under
 * the Russian data folder. The second test feeds navigation events by hand and checks the history
 * and the Back button.
 */
using System;
using System.IO;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Socio.Tests
{
	public class PagesTests
	{
		[Fact]
		public void EveryPageTheProgramOpensIsInTheDataFolder()
		{
			Ui.Fresh();
			string[] keys = { "start.html", "types.html", "relations.html", "help.html", "help_info.html", "help_people.html", "help_relations.html", "err404.html" };
			keys = keys.Concat(Enum.GetValues(typeof(SocioType)).Cast<SocioType>().Select(SocioBase.TypeURL))
				.Concat(Enum.GetValues(typeof(SocioRelations)).Cast<SocioRelations>().Select(SocioBase.RelationsURL)).ToArray();
			// Eight fixed pages plus the type and relation pages must give 40 distinct keys, so no
			// two of them share a name.
			Assert.Equal(40, keys.Distinct().Count());
			foreach (string key in keys)
			{
				Uri uri = AppData.getURI(key);
				Assert.True(uri.IsFile && File.Exists(uri.LocalPath), key + " -> " + uri);
				Assert.StartsWith(Path.Combine(AppData.DataPath, "ru") + "/", uri.LocalPath);
			}
		}

		[Fact]
		public void TheToolbarOpensTheInfoTabAndBackWalksTheHistory()
		{
			MainForm form = Ui.Start();
			ToolBar bar = Ui.Get<ToolBar>(form, "toolBar");
			Ui.Call(form, "toolBar_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[4]));
			Assert.Equal(0, Ui.Get<TabControl>(form, "tabMain").SelectedIndex);
			foreach (string page in new[] { "start.html", "types.html", "stILE.html" })
				Ui.Call(form, "webBrowser_Navigated", null, new WebBrowserNavigatedEventArgs(AppData.getURI(page)));
			ArrayList history = Ui.Get<ArrayList>(form, "m_history");
			// The current page, stILE.html, is not yet in the history; only the two pages before
			// it are.
			Assert.Equal(new object[] { AppData.getURI("start.html").AbsoluteUri, AppData.getURI("types.html").AbsoluteUri }, history.ToArray());
			Assert.True(Ui.Get<ToolBarButton>(form, "toolBarBack").Enabled);
			Ui.Call(form, "toolBar_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[6]));
			// Back's navigation is simulated with the event for types.html, after which the
			// history loses that entry.
			Ui.Call(form, "webBrowser_Navigated", null, new WebBrowserNavigatedEventArgs(AppData.getURI("types.html")));
			Assert.Equal(new object[] { AppData.getURI("start.html").AbsoluteUri }, history.ToArray());
			form.Close();
			form.Dispose();
		}
	}
}
