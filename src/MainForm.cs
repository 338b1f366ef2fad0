/*
 * Runs the application's main window, a three-tab form: a web browser that shows start, help, type
 * and relation pages and keeps its own back history; a list of stored people that can be filtered
 * by category and edited; and a relations page that compares two chosen people or types. AppData
 * is the shared store behind all three tabs. It must be initialized before InitializeComponent
 * reads layout values through it, it holds the people list that every person handler reads and
 * changes, and it is terminated in Dispose. In listPersons, each item's ImageIndex carries the
 * person's AppData index rather than an image. After any change to the stored people, updatePeople
 * rebuilds the category combo, the list, the button states and the relation combos.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Microsoft.WindowsCE.Forms;

namespace Socio
{
	/// <summary>
	/// Glówna forma programu.
	/// </summary>
	public class MainForm : Form
	{
#region Zmienne
		
		/// <summary>
		/// Trim threshold for m_history: webBrowser_Navigated drops the oldest entry once
		/// m_historyIndex goes above this value.
		/// </summary>
		private const int	c_historyLimit = 50;

		/// <summary>
		/// One DetailsDialog is reused for every person shown. It is only replaced when the
		/// language is switched from the toolbar.
		/// </summary>
		private DetailsDialog detailsDialog;
		
#endregion

#region Komponenty
		
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.ColumnHeader colPerson;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colDate;
		private System.Windows.Forms.ListView listPersons;
		private System.Windows.Forms.ColumnHeader colPrecision;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton toolBarBack;
		private System.Windows.Forms.ImageList ilToolbar;
		private System.Windows.Forms.ToolBarButton toolBarHome;
		private System.Windows.Forms.TabPage tabPageRels;
		private System.Windows.Forms.ToolBarButton toolBarSep1;
		private System.Windows.Forms.ToolBarButton toolBarTypes;
		private System.Windows.Forms.ToolBarButton toolBarRels;
		private System.Windows.Forms.TabPage tabPageInfo;
		private System.Windows.Forms.TabPage tabPagePeople;
		private System.Windows.Forms.ComboBox cbRel2;
		private System.Windows.Forms.ComboBox cbRel1;
		private System.Windows.Forms.CheckBox checkRel1Person;
		private System.Windows.Forms.CheckBox checkRel2Person;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Button bRelShow;
		private System.Windows.Forms.Label lRel1Res;
		private System.Windows.Forms.Label lRel2Res;
		private System.Windows.Forms.WebBrowser webBrowser;
		private ImageButton bPeopleAdd;
		private ImageButton bPeopleEdit;
		private ImageButton bPeopleDelete;
		private ImageButton bPeopleNewTest;
		private ImageButton bPeopleDetails;
		private ImageButton bPeopleTypeInfo;
		private ImageButton bRels1TypeInfo;
		private ImageButton bRels2TypeInfo;
		private System.Windows.Forms.ContextMenu menuPeople;
		private System.Windows.Forms.MenuItem menuPeopleDetails;
		private System.Windows.Forms.MenuItem menuPeopleType;
		private System.Windows.Forms.MenuItem menuPeopleRels;
		private System.Windows.Forms.MenuItem menuSep1;
		private System.Windows.Forms.MenuItem menuPeopleAdd;
		private System.Windows.Forms.MenuItem menuPeopleModify;
		private System.Windows.Forms.MenuItem menuPeopleDelete;
		private System.Windows.Forms.MenuItem menuSep2;
		private System.Windows.Forms.MenuItem menuPeopleTest;
		private System.Windows.Forms.MenuItem menuSep3;
		private System.Windows.Forms.MenuItem menuPeopleImport;
		private System.Windows.Forms.MenuItem menuPeopleExport;
		private System.Windows.Forms.ComboBox cbPeopleCats;
		/// <summary>
		/// Absolute URI strings of pages shown before the current one, with the newest at the end;
		/// GoBack pops from the end.
		/// </summary>
		private System.Collections.ArrayList m_history;
		/// <summary>
		/// Always equals m_history.Count - 1: each add raises it, and each removal, at either end,
		/// lowers it. It is -1 when the history is empty.
		/// </summary>
		private int						m_historyIndex			= -1;
		/// <summary>
		/// The page currently shown, set on every Navigated event. It is null until the first
		/// navigation completes, so the start page is not pushed then.
		/// </summary>
		private System.Uri						m_url;
		/// <summary>
		/// False only between a GoBack call and the next Navigated event, so the page being left is
		/// not pushed again.
		/// </summary>
		private bool						m_addToHistory			= true;
		/// <summary>
		/// Types last resolved by relationsCompare; bRelShow and the two type-info buttons on the
		/// relations tab act on these.
		/// </summary>
		private SocioType					relType1, relType2;
		/// <summary>
		/// Empty string means no category filter; otherwise only people whose Category matches it
		/// exactly are listed.
		/// </summary>
		private string						peopleCategory			= "";
		private System.Windows.Forms.ToolBarButton toolBarSep2;
		private System.Windows.Forms.ToolBarButton toolBarHelp;
		private System.Windows.Forms.ToolBarButton toolBarSep3;
		private System.Windows.Forms.ToolBarButton toolBarLang;
		
#endregion

		public MainForm()
		{
			// Must run first: InitializeComponent and the page initializers read every size,
			// position, font and text through AppData.
			AppData.Initialize();
			
			// Created before InitializeComponent, so it already exists when any handler first
			// shows person details.
			detailsDialog = new DetailsDialog();
			//
			// Konieczne dla programowania Windows Forms
			//
			InitializeComponent();
			// These helpers depend on controls made by InitializeComponent (listPersons,
			// tabPageInfo, tabPagePeople, tabPageRels), so they must follow it.
			initializeContextMenues();
			initializeWebBrowser();
			InitializePagePeople();
			InitializePageRels();
		}
		/// <summary>
		/// Jawne zwolnienie zasobów używanych przez program
		/// </summary>
		~MainForm()
		{
		}
		/// <summary>
		/// Zwolnij wszystkie używane zasoby.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Terminate runs on every Dispose call, whether disposing is true or false, and before
			// the base form releases its controls.
			AppData.Terminate();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Metoda wymagana dla funkcji projektanta -- nie należy modyfikować
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{			
			ResourceManager resources = new ResourceManager(typeof(MainForm));
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPageInfo = new System.Windows.Forms.TabPage();
			this.tabPagePeople = new System.Windows.Forms.TabPage();
			this.cbPeopleCats = new System.Windows.Forms.ComboBox();
			this.listPersons = new System.Windows.Forms.ListView();
			this.colPerson = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colPrecision = new System.Windows.Forms.ColumnHeader();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.tabPageRels = new System.Windows.Forms.TabPage();
			this.bRelShow = new System.Windows.Forms.Button();
			this.lRel1Res = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.checkRel1Person = new System.Windows.Forms.CheckBox();
			this.cbRel2 = new System.Windows.Forms.ComboBox();
			this.cbRel1 = new System.Windows.Forms.ComboBox();
			this.checkRel2Person = new System.Windows.Forms.CheckBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lRel2Res = new System.Windows.Forms.Label();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarHome = new System.Windows.Forms.ToolBarButton();
			this.toolBarTypes = new System.Windows.Forms.ToolBarButton();
			this.toolBarRels = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarHelp = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarBack = new System.Windows.Forms.ToolBarButton();
			this.toolBarSep3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarLang = new System.Windows.Forms.ToolBarButton();
			this.ilToolbar = new System.Windows.Forms.ImageList();
			this.tabMain.SuspendLayout();
			this.tabPagePeople.SuspendLayout();
			this.tabPageRels.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPageInfo);
			this.tabMain.Controls.Add(this.tabPagePeople);
			this.tabMain.Controls.Add(this.tabPageRels);
			this.tabMain.Enabled = (Boolean)AppData.GetObject(resources, "tabMain.Enabled");
			this.tabMain.Font = (System.Drawing.Font)AppData.GetObject(resources, "tabMain.Font");
			this.tabMain.Location = (System.Drawing.Point)AppData.GetObject(resources, "tabMain.Location");
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = (System.Drawing.Size)AppData.GetObject(resources, "tabMain.Size");
			this.tabMain.Visible = (Boolean)AppData.GetObject(resources, "tabMain.Visible");
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// 
			// tabPageInfo
			// 
			this.tabPageInfo.Enabled = (Boolean)AppData.GetObject(resources, "tabPageInfo.Enabled");
			this.tabPageInfo.Location = (System.Drawing.Point)AppData.GetObject(resources, "tabPageInfo.Location");
			this.tabPageInfo.Size = (System.Drawing.Size)AppData.GetObject(resources, "tabPageInfo.Size");
			this.tabPageInfo.Text = AppData.GetString(resources, "tabPageInfo.Text");
			// 
			// tabPagePeople
			// 
			this.tabPagePeople.Controls.Add(this.cbPeopleCats);
			this.tabPagePeople.Controls.Add(this.listPersons);
			this.tabPagePeople.Enabled = (Boolean)AppData.GetObject(resources, "tabPagePeople.Enabled");
			this.tabPagePeople.Location = (System.Drawing.Point)AppData.GetObject(resources, "tabPagePeople.Location");
			this.tabPagePeople.Size = (System.Drawing.Size)AppData.GetObject(resources, "tabPagePeople.Size");
			this.tabPagePeople.Text = AppData.GetString(resources, "tabPagePeople.Text");
			// 
			// cbPeopleCats
			// 
			this.cbPeopleCats.Enabled = (Boolean)AppData.GetObject(resources, "cbPeopleCats.Enabled");
			this.cbPeopleCats.Font = (System.Drawing.Font)AppData.GetObject(resources, "cbPeopleCats.Font");
			this.cbPeopleCats.Location = (System.Drawing.Point)AppData.GetObject(resources, "cbPeopleCats.Location");
			this.cbPeopleCats.Size = (System.Drawing.Size)AppData.GetObject(resources, "cbPeopleCats.Size");
			this.cbPeopleCats.Text = AppData.GetString(resources, "cbPeopleCats.Text");
			this.cbPeopleCats.Visible = (Boolean)AppData.GetObject(resources, "cbPeopleCats.Visible");
			this.cbPeopleCats.SelectedIndexChanged += new System.EventHandler(this.cbPeopleCats_SelectedIndexChanged);
			// 
			// listPersons
			// 
			this.listPersons.Columns.Add(this.colPerson);
			this.listPersons.Columns.Add(this.colType);
			this.listPersons.Columns.Add(this.colPrecision);
			this.listPersons.Columns.Add(this.colDate);
			this.listPersons.Enabled = (Boolean)AppData.GetObject(resources, "listPersons.Enabled");
			this.listPersons.FullRowSelect = true;
			this.listPersons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listPersons.Location = (System.Drawing.Point)AppData.GetObject(resources, "listPersons.Location");
			this.listPersons.Size = (System.Drawing.Size)AppData.GetObject(resources, "listPersons.Size");
			this.listPersons.View = System.Windows.Forms.View.Details;
			this.listPersons.Visible = (Boolean)AppData.GetObject(resources, "listPersons.Visible");
			this.listPersons.ItemActivate += new System.EventHandler(this.listPersons_ItemActivate);
			this.listPersons.SelectedIndexChanged += new System.EventHandler(this.listPersons_SelectedIndexChanged);
			// 
			// colPerson
			// 
			this.colPerson.Text = AppData.GetString(resources, "colPerson.Text");
			this.colPerson.TextAlign = (System.Windows.Forms.HorizontalAlignment)AppData.GetObject(resources, "colPerson.TextAlign");
			this.colPerson.Width = (Int32)AppData.GetObject(resources, "colPerson.Width");
			// 
			// colType
			// 
			this.colType.Text = AppData.GetString(resources, "colType.Text");
			this.colType.TextAlign = (System.Windows.Forms.HorizontalAlignment)AppData.GetObject(resources, "colType.TextAlign");
			this.colType.Width = (Int32)AppData.GetObject(resources, "colType.Width");
			// 
			// colPrecision
			// 
			this.colPrecision.Text = AppData.GetString(resources, "colPrecision.Text");
			this.colPrecision.TextAlign = (System.Windows.Forms.HorizontalAlignment)AppData.GetObject(resources, "colPrecision.TextAlign");
			this.colPrecision.Width = (Int32)AppData.GetObject(resources, "colPrecision.Width");
			// 
			// colDate
			// 
			this.colDate.Text = AppData.GetString(resources, "colDate.Text");
			this.colDate.TextAlign = (System.Windows.Forms.HorizontalAlignment)AppData.GetObject(resources, "colDate.TextAlign");
			this.colDate.Width = (Int32)AppData.GetObject(resources, "colDate.Width");
			// 
			// tabPageRels
			// 
			this.tabPageRels.Controls.Add(this.bRelShow);
			this.tabPageRels.Controls.Add(this.lRel1Res);
			this.tabPageRels.Controls.Add(this.pictureBox1);
			this.tabPageRels.Controls.Add(this.checkRel1Person);
			this.tabPageRels.Controls.Add(this.cbRel2);
			this.tabPageRels.Controls.Add(this.cbRel1);
			this.tabPageRels.Controls.Add(this.checkRel2Person);
			this.tabPageRels.Controls.Add(this.pictureBox2);
			this.tabPageRels.Controls.Add(this.lRel2Res);
			this.tabPageRels.Enabled = (Boolean)AppData.GetObject(resources, "tabPageRels.Enabled");
			this.tabPageRels.Location = (System.Drawing.Point)AppData.GetObject(resources, "tabPageRels.Location");
			this.tabPageRels.Size = (System.Drawing.Size)AppData.GetObject(resources, "tabPageRels.Size");
			this.tabPageRels.Text = AppData.GetString(resources, "tabPageRels.Text");
			// 
			// bRelShow
			// 
			this.bRelShow.Enabled = (Boolean)AppData.GetObject(resources, "bRelShow.Enabled");
			this.bRelShow.Font = (System.Drawing.Font)AppData.GetObject(resources, "bRelShow.Font");
			this.bRelShow.Location = (System.Drawing.Point)AppData.GetObject(resources, "bRelShow.Location");
			this.bRelShow.Size = (System.Drawing.Size)AppData.GetObject(resources, "bRelShow.Size");
			this.bRelShow.Text = AppData.GetString(resources, "bRelShow.Text");
			this.bRelShow.Visible = (Boolean)AppData.GetObject(resources, "bRelShow.Visible");
			this.bRelShow.Click += new System.EventHandler(this.bRelShow_Click);
			// 
			// lRel1Res
			// 
			this.lRel1Res.Enabled = (Boolean)AppData.GetObject(resources, "lRel1Res.Enabled");
			this.lRel1Res.Font = (System.Drawing.Font)AppData.GetObject(resources, "lRel1Res.Font");
			this.lRel1Res.Location = (System.Drawing.Point)AppData.GetObject(resources, "lRel1Res.Location");
			this.lRel1Res.Size = (System.Drawing.Size)AppData.GetObject(resources, "lRel1Res.Size");
			this.lRel1Res.Text = AppData.GetString(resources, "lRel1Res.Text");
			this.lRel1Res.TextAlign = (System.Drawing.ContentAlignment)AppData.GetObject(resources, "lRel1Res.TextAlign");
			this.lRel1Res.Visible = (Boolean)AppData.GetObject(resources, "lRel1Res.Visible");
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = (System.Drawing.Image)AppData.GetObject(resources, "pictureBox1.Image");
			this.pictureBox1.Location = (System.Drawing.Point)AppData.GetObject(resources, "pictureBox1.Location");
			this.pictureBox1.Size = (System.Drawing.Size)AppData.GetObject(resources, "pictureBox1.Size");
			this.pictureBox1.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)AppData.GetObject(resources, "pictureBox1.SizeMode");
			this.pictureBox1.Visible = (Boolean)AppData.GetObject(resources, "pictureBox1.Visible");
			// 
			// checkRel1Person
			// 
			this.checkRel1Person.Checked = true;
			this.checkRel1Person.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkRel1Person.Enabled = (Boolean)AppData.GetObject(resources, "checkRel1Person.Enabled");
			this.checkRel1Person.Font = (System.Drawing.Font)AppData.GetObject(resources, "checkRel1Person.Font");
			this.checkRel1Person.Location = (System.Drawing.Point)AppData.GetObject(resources, "checkRel1Person.Location");
			this.checkRel1Person.Size = (System.Drawing.Size)AppData.GetObject(resources, "checkRel1Person.Size");
			this.checkRel1Person.Text = AppData.GetString(resources, "checkRel1Person.Text");
			this.checkRel1Person.Visible = (Boolean)AppData.GetObject(resources, "checkRel1Person.Visible");
			this.checkRel1Person.CheckedChanged += new System.EventHandler(this.checkRel1Person_CheckedChanged);
			// 
			// cbRel2
			// 
			this.cbRel2.Enabled = (Boolean)AppData.GetObject(resources, "cbRel2.Enabled");
			this.cbRel2.Font = (System.Drawing.Font)AppData.GetObject(resources, "cbRel2.Font");
			this.cbRel2.Location = (System.Drawing.Point)AppData.GetObject(resources, "cbRel2.Location");
			this.cbRel2.Size = (System.Drawing.Size)AppData.GetObject(resources, "cbRel2.Size");
			this.cbRel2.Text = AppData.GetString(resources, "cbRel2.Text");
			this.cbRel2.Visible = (Boolean)AppData.GetObject(resources, "cbRel2.Visible");
			this.cbRel2.SelectedIndexChanged += new System.EventHandler(this.cbRel2_SelectedIndexChanged);
			// 
			// cbRel1
			// 
			this.cbRel1.Enabled = (Boolean)AppData.GetObject(resources, "cbRel1.Enabled");
			this.cbRel1.Font = (System.Drawing.Font)AppData.GetObject(resources, "cbRel1.Font");
			this.cbRel1.Location = (System.Drawing.Point)AppData.GetObject(resources, "cbRel1.Location");
			this.cbRel1.Size = (System.Drawing.Size)AppData.GetObject(resources, "cbRel1.Size");
			this.cbRel1.Text = AppData.GetString(resources, "cbRel1.Text");
			this.cbRel1.Visible = (Boolean)AppData.GetObject(resources, "cbRel1.Visible");
			this.cbRel1.SelectedIndexChanged += new System.EventHandler(this.cbRel1_SelectedIndexChanged);
			// 
			// checkRel2Person
			// 
			this.checkRel2Person.Checked = true;
			this.checkRel2Person.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkRel2Person.Enabled = (Boolean)AppData.GetObject(resources, "checkRel2Person.Enabled");
			this.checkRel2Person.Font = (System.Drawing.Font)AppData.GetObject(resources, "checkRel2Person.Font");
			this.checkRel2Person.Location = (System.Drawing.Point)AppData.GetObject(resources, "checkRel2Person.Location");
			this.checkRel2Person.Size = (System.Drawing.Size)AppData.GetObject(resources, "checkRel2Person.Size");
			this.checkRel2Person.Text = AppData.GetString(resources, "checkRel2Person.Text");
			this.checkRel2Person.Visible = (Boolean)AppData.GetObject(resources, "checkRel2Person.Visible");
			this.checkRel2Person.CheckedChanged += new System.EventHandler(this.checkRel2Person_CheckedChanged);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = (System.Drawing.Image)AppData.GetObject(resources, "pictureBox2.Image");
			this.pictureBox2.Location = (System.Drawing.Point)AppData.GetObject(resources, "pictureBox2.Location");
			this.pictureBox2.Size = (System.Drawing.Size)AppData.GetObject(resources, "pictureBox2.Size");
			this.pictureBox2.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)AppData.GetObject(resources, "pictureBox2.SizeMode");
			this.pictureBox2.Visible = (Boolean)AppData.GetObject(resources, "pictureBox2.Visible");
			// 
			// lRel2Res
			// 
			this.lRel2Res.Enabled = (Boolean)AppData.GetObject(resources, "lRel2Res.Enabled");
			this.lRel2Res.Font = (System.Drawing.Font)AppData.GetObject(resources, "lRel2Res.Font");
			this.lRel2Res.Location = (System.Drawing.Point)AppData.GetObject(resources, "lRel2Res.Location");
			this.lRel2Res.Size = (System.Drawing.Size)AppData.GetObject(resources, "lRel2Res.Size");
			this.lRel2Res.Text = AppData.GetString(resources, "lRel2Res.Text");
			this.lRel2Res.TextAlign = (System.Drawing.ContentAlignment)AppData.GetObject(resources, "lRel2Res.TextAlign");
			this.lRel2Res.Visible = (Boolean)AppData.GetObject(resources, "lRel2Res.Visible");
			// 
			// toolBar
			// 
			this.toolBar.Buttons.Add(this.toolBarHome);
			this.toolBar.Buttons.Add(this.toolBarTypes);
			this.toolBar.Buttons.Add(this.toolBarRels);
			this.toolBar.Buttons.Add(this.toolBarSep1);
			this.toolBar.Buttons.Add(this.toolBarHelp);
			this.toolBar.Buttons.Add(this.toolBarSep2);
			this.toolBar.Buttons.Add(this.toolBarBack);
			this.toolBar.Buttons.Add(this.toolBarSep3);
			this.toolBar.Buttons.Add(this.toolBarLang);
			this.toolBar.ImageList = this.ilToolbar;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// toolBarHome
			// 
			this.toolBarHome.Enabled = (Boolean)AppData.GetObject(resources, "toolBarHome.Enabled");
			this.toolBarHome.ImageIndex = (Int32)AppData.GetObject(resources, "toolBarHome.ImageIndex");
			this.toolBarHome.Visible = (Boolean)AppData.GetObject(resources, "toolBarHome.Visible");
			// 
			// toolBarTypes
			// 
			this.toolBarTypes.Enabled = (Boolean)AppData.GetObject(resources, "toolBarTypes.Enabled");
			this.toolBarTypes.ImageIndex = (Int32)AppData.GetObject(resources, "toolBarTypes.ImageIndex");
			this.toolBarTypes.Visible = (Boolean)AppData.GetObject(resources, "toolBarTypes.Visible");
			// 
			// toolBarRels
			// 
			this.toolBarRels.Enabled = (Boolean)AppData.GetObject(resources, "toolBarRels.Enabled");
			this.toolBarRels.ImageIndex = (Int32)AppData.GetObject(resources, "toolBarRels.ImageIndex");
			this.toolBarRels.Visible = (Boolean)AppData.GetObject(resources, "toolBarRels.Visible");
			// 
			// toolBarSep1
			// 
			this.toolBarSep1.Enabled = (Boolean)AppData.GetObject(resources, "toolBarSep1.Enabled");
			this.toolBarSep1.ImageIndex = (Int32)AppData.GetObject(resources, "toolBarSep1.ImageIndex");
			this.toolBarSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarSep1.Visible = (Boolean)AppData.GetObject(resources, "toolBarSep1.Visible");
			// 
			// toolBarHelp
			// 
			this.toolBarHelp.Enabled = (Boolean)AppData.GetObject(resources, "toolBarHelp.Enabled");
			this.toolBarHelp.ImageIndex = (Int32)AppData.GetObject(resources, "toolBarHelp.ImageIndex");
			this.toolBarHelp.Visible = (Boolean)AppData.GetObject(resources, "toolBarHelp.Visible");
			// 
			// toolBarSep2
			// 
			this.toolBarSep2.Enabled = (Boolean)AppData.GetObject(resources, "toolBarSep2.Enabled");
			this.toolBarSep2.ImageIndex = (Int32)AppData.GetObject(resources, "toolBarSep2.ImageIndex");
			this.toolBarSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarSep2.Visible = (Boolean)AppData.GetObject(resources, "toolBarSep2.Visible");
			this.toolBarSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarBack
			// 
			this.toolBarBack.Enabled = (Boolean)AppData.GetObject(resources, "toolBarBack.Enabled");
			this.toolBarBack.ImageIndex = (Int32)AppData.GetObject(resources, "toolBarBack.ImageIndex");
			this.toolBarBack.Visible = (Boolean)AppData.GetObject(resources, "toolBarBack.Visible");
			// 
			// ilToolbar
			// 
			this.ilToolbar.ImageSize = (System.Drawing.Size)AppData.GetObject(resources, "ilToolbar.ImageSize");
			// 
			// MainForm
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = (System.Drawing.Size)AppData.GetObject(resources, "$this.ClientSize");
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.toolBar);
			this.Enabled = (Boolean)AppData.GetObject(resources, "$this.Enabled");
			this.Font = (System.Drawing.Font)AppData.GetObject(resources, "$this.Font");
			this.Icon = (System.Drawing.Icon)AppData.GetObject(resources, "$this.Icon");
			this.Location = (System.Drawing.Point)AppData.GetObject(resources, "$this.Location");
			this.Menu = this.mainMenu;
			this.Text = AppData.GetString(resources, "$this.Text");
			this.Visible = (Boolean)AppData.GetObject(resources, "$this.Visible");
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.tabMain.ResumeLayout(false);
			this.tabPagePeople.ResumeLayout(false);
			this.tabPageRels.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Tworzy i ustawia menu podręczne.
		/// </summary>
		private void initializeContextMenues()
		{
			// Builds the listPersons context menu in code. Each handler here reaches the same
			// person operations as the image buttons.
			menuPeople              = new System.Windows.Forms.ContextMenu();
			this.menuPeopleDetails  = new System.Windows.Forms.MenuItem();
			this.menuPeopleType     = new System.Windows.Forms.MenuItem();
			this.menuPeopleRels     = new System.Windows.Forms.MenuItem();
			this.menuSep1           = new System.Windows.Forms.MenuItem();
			this.menuPeopleTest     = new System.Windows.Forms.MenuItem();
			this.menuSep2           = new System.Windows.Forms.MenuItem();
			this.menuPeopleAdd      = new System.Windows.Forms.MenuItem();
			this.menuPeopleModify   = new System.Windows.Forms.MenuItem();
			this.menuPeopleDelete   = new System.Windows.Forms.MenuItem();
			this.menuSep3           = new System.Windows.Forms.MenuItem();
			this.menuPeopleImport   = new System.Windows.Forms.MenuItem();
			this.menuPeopleExport   = new System.Windows.Forms.MenuItem();
			// menuSep1
			this.menuSep1.Text = "-";
			// menuSep2
			this.menuSep2.Text = "-";
			// menuSep3
			this.menuSep3.Text = "-";
			// menuPeople
			this.listPersons.ContextMenu   = this.menuPeople;
			// The menu order is Details, Type, Relations, Test, Add, Modify, Delete, Import and
			// Export, with the separators between the groups; menuPeople_Popup enables the items
			// by field, not by position.
			this.menuPeople.MenuItems.Add(this.menuPeopleDetails);
			this.menuPeople.MenuItems.Add(this.menuPeopleType);
			this.menuPeople.MenuItems.Add(this.menuPeopleRels);
			this.menuPeople.MenuItems.Add(this.menuSep1);
			this.menuPeople.MenuItems.Add(this.menuPeopleTest);
			this.menuPeople.MenuItems.Add(this.menuSep2);
			this.menuPeople.MenuItems.Add(this.menuPeopleAdd);
			this.menuPeople.MenuItems.Add(this.menuPeopleModify);
			this.menuPeople.MenuItems.Add(this.menuPeopleDelete);
			this.menuPeople.MenuItems.Add(this.menuSep3);
			this.menuPeople.MenuItems.Add(this.menuPeopleImport);
			this.menuPeople.MenuItems.Add(this.menuPeopleExport);
			this.menuPeople.Popup += new System.EventHandler(this.menuPeople_Popup);
			// menuPeopleDetails
			this.menuPeopleDetails.Text  = AppData.GetResString("MainForm.menuPeopleDetails.Text");
			this.menuPeopleDetails.Click += new System.EventHandler(this.menuPeopleDetails_Click);
			// menuPeopleType
			this.menuPeopleType.Text  = AppData.GetResString("MainForm.menuPeopleType.Text");
			this.menuPeopleType.Click += new System.EventHandler(this.menuPeopleType_Click);
			// menuPeopleRels
			this.menuPeopleRels.Text  = AppData.GetResString("MainForm.menuPeopleRels.Text");
			this.menuPeopleRels.Click += new System.EventHandler(this.menuPeopleRels_Click);
			// menuPeopleTest
			this.menuPeopleTest.Text  = AppData.GetResString("MainForm.menuPeopleTest.Text");
			this.menuPeopleTest.Click  += new System.EventHandler(this.menuPeopleTest_Click);
			// menuPeopleAdd
			this.menuPeopleAdd.Text  = AppData.GetResString("MainForm.menuPeopleAdd.Text");
			this.menuPeopleAdd.Click  += new System.EventHandler(this.menuPeopleAdd_Click);
			// menuPeopleModify
			this.menuPeopleModify.Text  = AppData.GetResString("MainForm.menuPeopleModify.Text");
			this.menuPeopleModify.Click  += new System.EventHandler(this.menuPeopleModify_Click);
			// menuPeopleDelete
			this.menuPeopleDelete.Text  = AppData.GetResString("MainForm.menuPeopleDelete.Text");
			this.menuPeopleDelete.Click  += new System.EventHandler(this.menuPeopleDelete_Click);
			// menuPeopleImport
			this.menuPeopleImport.Text  = AppData.GetResString("MainForm.menuPeopleImport.Text");
			this.menuPeopleImport.Click  += new System.EventHandler(this.menuPeopleImport_Click);
			// menuPeopleExport
			this.menuPeopleExport.Text  = AppData.GetResString("MainForm.menuPeopleExport.Text");
			this.menuPeopleExport.Click  += new System.EventHandler(this.menuPeopleExport_Click);
		}

		/// <summary>
		/// Tworzy i ustawia przeglądarkę.
		/// </summary>
		private void initializeWebBrowser()
		{
			// utworz historii
			m_history = new ArrayList(c_historyLimit);
			// utworz przeglądarkę
			webBrowser = new WebBrowser();
			// The browser is added to the info tab and then fills its client area. Navigated feeds
			// the back history.
			tabPageInfo.Controls.Add(webBrowser);
			webBrowser.Location = new System.Drawing.Point(0, 0);
			// The size is copied once, when the form is built; the browser does not follow later
			// size changes of the tab.
			webBrowser.Size     = tabPageInfo.ClientSize;
			webBrowser.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
			webBrowser.BringToFront();
		}

		/// <summary>
		/// Inicjalizuje strone ludzi.
		/// </summary>
		private void InitializePagePeople()
		{
			
			// utwórz dodatkowe przyciski
			bPeopleAdd    = new ImageButton("Socio.res.add.bmp", "Socio.res.add_dis.bmp");
			// Each ImageButton gets a normal and a disabled bitmap. updatePeopleButtons toggles
			// Enabled on the edit, delete, details and type-info buttons.
			bPeopleEdit   = new ImageButton("Socio.res.edit.bmp", "Socio.res.edit_dis.bmp");
			bPeopleDelete = new ImageButton("Socio.res.delete.bmp", "Socio.res.delete_dis.bmp");
			bPeopleNewTest= new ImageButton("Socio.res.newtest.bmp", "Socio.res.newtest_dis.bmp");
			bPeopleDetails = new ImageButton("Socio.res.details.bmp", "Socio.res.details_dis.bmp");
			bPeopleTypeInfo= new ImageButton("Socio.res.typeInfo.bmp", "Socio.res.typeInfo_dis.bmp");
			// dodaj przyciski do zakładki
			tabPagePeople.Controls.Add(bPeopleAdd);
			tabPagePeople.Controls.Add(bPeopleEdit);
			tabPagePeople.Controls.Add(bPeopleDelete);
			tabPagePeople.Controls.Add(bPeopleNewTest);
			tabPagePeople.Controls.Add(bPeopleDetails);
			tabPagePeople.Controls.Add(bPeopleTypeInfo);
			// ustaw przyciski
			bPeopleAdd.Location          = (System.Drawing.Point)AppData.GetResObject("MainForm.bPeopleAdd.Location");
			bPeopleAdd.Size              = (System.Drawing.Size)AppData.GetResObject("MainForm.bPeopleAdd.Size");
			bPeopleAdd.Click += new EventHandler(this.bPeopleAdd_Click);
			bPeopleEdit.Location         = (System.Drawing.Point)AppData.GetResObject("MainForm.bPeopleEdit.Location");
			bPeopleEdit.Size             = (System.Drawing.Size)AppData.GetResObject("MainForm.bPeopleEdit.Size");
			bPeopleEdit.Click += new EventHandler(this.bPeopleEdit_Click);
			bPeopleDelete.Location       = (System.Drawing.Point)AppData.GetResObject("MainForm.bPeopleDelete.Location");
			bPeopleDelete.Size           = (System.Drawing.Size)AppData.GetResObject("MainForm.bPeopleDelete.Size");
			bPeopleDelete.Click += new EventHandler(this.bPeopleDelete_Click);
			bPeopleNewTest.Location      = (System.Drawing.Point)AppData.GetResObject("MainForm.bPeopleNewTest.Location");
			bPeopleNewTest.Size          = (System.Drawing.Size)AppData.GetResObject("MainForm.bPeopleNewTest.Size");
			bPeopleNewTest.Font          = (System.Drawing.Font)AppData.GetResObject("MainForm.bPeopleNewTest.Font");
			// Only the new-test button carries a caption and font of its own; the others are
			// image-only.
			bPeopleNewTest.Text          = AppData.GetResString("MainForm.bPeopleNewTest.Text");
			bPeopleNewTest.Click += new EventHandler(this.bPeopleNewTest_Click);
			bPeopleDetails.Location            = (System.Drawing.Point)AppData.GetResObject("MainForm.bPeopleDetails.Location");
			bPeopleDetails.Size                = (System.Drawing.Size)AppData.GetResObject("MainForm.bPeopleDetails.Size");
			bPeopleDetails.Click += new EventHandler(this.bPeopleDetails_Click);
			bPeopleTypeInfo.Location     = (System.Drawing.Point)AppData.GetResObject("MainForm.bPeopleTypeInfo.Location");
			bPeopleTypeInfo.Size         = (System.Drawing.Size)AppData.GetResObject("MainForm.bPeopleTypeInfo.Size");
			bPeopleTypeInfo.Click += new EventHandler(this.bPeopleTypeInfo_Click);
		}

		/// <summary>
		/// Inicjalizuje strone relacji.
		/// </summary>
		private void InitializePageRels()
		{
			// utwórz dodatkowe przyciski
			bRels1TypeInfo = new ImageButton("Socio.res.typeInfo.bmp", "Socio.res.typeInfo_dis.bmp");
			// Both relation type-info buttons use the same bitmaps; bRels1TypeInfo_Click and
			// bRels2TypeInfo_Click show relType1 and relType2.
			bRels2TypeInfo = new ImageButton("Socio.res.typeInfo.bmp", "Socio.res.typeInfo_dis.bmp");
			// dodaj przyciski do zakładki
			tabPageRels.Controls.Add(bRels1TypeInfo);
			tabPageRels.Controls.Add(bRels2TypeInfo);
			// ustaw przyciski
			bRels1TypeInfo.Location     = (System.Drawing.Point)AppData.GetResObject("MainForm.bRels1TypeInfo.Location");
			bRels1TypeInfo.Size         = (System.Drawing.Size)AppData.GetResObject("MainForm.bRels1TypeInfo.Size");
			bRels1TypeInfo.Click += new EventHandler(this.bRels1TypeInfo_Click);
			bRels2TypeInfo.Location     = (System.Drawing.Point)AppData.GetResObject("MainForm.bRels2TypeInfo.Location");
			bRels2TypeInfo.Size         = (System.Drawing.Size)AppData.GetResObject("MainForm.bRels2TypeInfo.Size");
			bRels2TypeInfo.Click += new EventHandler(this.bRels2TypeInfo_Click);
		}

		/// <summary>
		/// Punkt wejścia dla programu.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run returns when the main form closes, which ends the program.
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Obsługa zdarzenia Load dla formy.
		/// </summary>
	    private void MainForm_Load(object sender, System.EventArgs e)
	    {
			// załaduj ikony przycisków na pasku zadań
			ilToolbar.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Socio.res.toolHome.ico")));
			// The icons are added in this order, home, types, relations, help, back and language,
			// so their image-list positions are 0 to 5.
			ilToolbar.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Socio.res.toolTypes.ico")));
			ilToolbar.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Socio.res.toolRelations.ico")));
			ilToolbar.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Socio.res.toolHelp.ico")));
			ilToolbar.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Socio.res.toolBack.ico")));
			ilToolbar.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Socio.res.toolLang-en.ico")));
			// ikony przycisków
			toolBarHome.ImageIndex  = 0;
			// These indexes must match the Images.Add order above. For example, toolBarBack uses
			// 4, the fifth icon, toolBack.ico.
			toolBarTypes.ImageIndex = 1;
			toolBarRels.ImageIndex  = 2;
			toolBarHelp.ImageIndex  = 3;
			toolBarBack.ImageIndex  = 4;
			toolBarLang.ImageIndex  = 5;
			// przejdz na zakładkę informacyjną
			tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageInfo);
			// startowy URL
			Navigate(AppData.getURI("start.html"));
			// pokaż dane dla zakładki Ludzie
			updatePeople();
		}

		/// <summary>
		/// Obsługa zdarzenia SelectedIndexChanged dla TabControl.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Tab indexes follow the order the pages were added in InitializeComponent (Info,
			// People, Relations), and MainFormTabs mirrors that order.
			switch (tabMain.SelectedIndex)
			{
				case (int)MainFormTabs.Info :
	                // The back button belongs to the browser, so it is shown only on the info tab,
	                // and it is enabled only while the history has entries.
	                toolBarBack.Visible = true;
	                toolBarBack.Enabled = this.CanGoBack;
					break;
				case (int)MainFormTabs.People :
	                toolBarBack.Visible = false;
					break;
				case (int)MainFormTabs.Relations :
	                toolBarBack.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Obsługa zdarzenia ToolBar_ButtonClick dla ToolBar.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The button position in toolBar.Buttons selects the action. MainFormToolbar must keep
			// the Buttons.Add order, separators included; Back, for instance, is position 6.
			switch (toolBar.Buttons.IndexOf(e.Button))
			{
				case (int)MainFormToolbar.Home :
					showStart();
					break;
				case (int)MainFormToolbar.Types :
					showTypes();
					break;
				case (int)MainFormToolbar.Relations :
					showRelations();
					break;
				case (int)MainFormToolbar.Help :
					showHelp();
					break;
                case (int)MainFormToolbar.Back :
					GoBack();
					break;
				case (int)MainFormToolbar.Language :
					// The toggle switches between "ru" and "en"; any value other than "ru" becomes
					// "ru".
					AppData.Language = (AppData.Language == "ru") ? "en" : "ru";
					// The old details dialog is disposed and a new one is built after the language
					// change, and then the start page is reloaded.
					detailsDialog.Dispose();
					detailsDialog = new DetailsDialog();
					showStart();
					break;
			}
		}
		
		/// <summary>
		/// Obsługa zdarzenia Navigated dla WebBrowser.
		/// </summary>
		private void webBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
		{
			// The page being left, m_url, is pushed when a new page arrives. Nothing is pushed for
			// the first page or for a page reached through GoBack.
			if ((m_url != null) && m_addToHistory)
			{
				// Trace: with the index at 50, this push raises it to 51, the check trims the
				// oldest entry, and the index returns to 50.
				m_history.Add(m_url.AbsoluteUri);
				m_historyIndex++;
				if (m_historyIndex > c_historyLimit)
				{
					m_history.RemoveAt(0);
					m_historyIndex--;
				}
			}
			m_addToHistory  = true; // adding url to history is default
			// The new page becomes the one that the next navigation will push.
			m_url = e.Url;
            // The back button is refreshed after each push or pop, so it greys out once the
            // history is empty.
            toolBarBack.Enabled = this.CanGoBack;
		}

		/// <summary>
		/// Zmiana URL dla przeglądarki.
		/// </summary>
		/// <param name="uri">określa nowy URL</param>
		public void Navigate(System.Uri uri)
		{
			// Every page change goes through here, so webBrowser_Navigated sees all of them.
			webBrowser.Navigate(uri);
		}

		/// <summary>
		/// Określa czy istnieje URL w historii na który można powrócić.
		/// </summary>
		public bool CanGoBack
		{
			get
			{
				// m_historyIndex is always Count - 1, so this agrees with the index check in
				// GoBack.
				if (m_history.Count > 0)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Powraca do poprzedniego URL-a z historii.
		/// </summary>
		public void GoBack()
		{
			// There is no forward history. The page left by GoBack is not stored anywhere, and
			// each call removes the entry it navigates to.
			if (m_historyIndex >= 0)
	        {
				// pobierz URL z historii
		        m_addToHistory  = false; // url from history should not be added again
				// The flag set just above makes webBrowser_Navigated skip pushing the page being
				// left; the handler then resets the flag to true.
				webBrowser.Navigate(new System.Uri(m_history[m_historyIndex].ToString()));
				// i usuń z historii
				m_history.RemoveAt(m_historyIndex);
				// Pop the newest entry so the next GoBack goes one page further back.
				m_historyIndex--;
			}
		}

		/// <summary>
		/// Przejdz na stronę wstępną.
		/// </summary>
		protected void showStart()
		{
			// Every show* method first brings the info tab forward, which also runs
			// tabMain_SelectedIndexChanged to show the back button, and then navigates.
			if (tabMain.SelectedIndex != tabMain.TabPages.IndexOf(tabPageInfo))
				tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageInfo);
			Navigate(AppData.getURI("start.html"));
		}

		/// <summary>
		/// Przejdz na stronę typów.
		/// </summary>
		protected void showTypes()
		{
			if (tabMain.SelectedIndex != tabMain.TabPages.IndexOf(tabPageInfo))
				tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageInfo);
			Navigate(AppData.getURI("types.html"));
		}

		/// <summary>
		/// Przejdz na stronę opisującą typ.
		/// </summary>
		protected void showType(SocioType type)
		{
			if (tabMain.SelectedIndex != tabMain.TabPages.IndexOf(tabPageInfo))
				tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageInfo);
			// The page name for the type comes from SocioBase.TypeURL, and AppData.getURI turns it
			// into the URI.
			Navigate(AppData.getURI(SocioBase.TypeURL(type)));
		}

		/// <summary>
		/// Przejdz na stronę o relacjach.
		/// </summary>
		protected void showRelations()
		{
			if (tabMain.SelectedIndex != tabMain.TabPages.IndexOf(tabPageInfo))
				tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageInfo);
			Navigate(AppData.getURI("relations.html"));
		}

		/// <summary>
		/// Przejdź na stronę opisującą relacje.
		/// </summary>
		protected void showRelations(SocioRelations rels)
		{
			if (tabMain.SelectedIndex != tabMain.TabPages.IndexOf(tabPageInfo))
				tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageInfo);
			// The page name for this pair of types comes from SocioBase.RelationsURL.
			Navigate(AppData.getURI(SocioBase.RelationsURL(rels)));
		}

		/// <summary>
		/// Przejdz do help-a w zależności od ostatniej zakładki.
		/// </summary>
		protected void showHelp()
		{
			// "help.html" stays only when no known tab is selected, for example when SelectedIndex
			// is -1.
			string uri = "help.html";
			// The help page is picked from the tab the user was on before the switch to the info
			// tab below.
			switch (tabMain.SelectedIndex)
			{
				case (int)MainFormTabs.Info :
					uri = "help_info.html";
					break;
				case (int)MainFormTabs.People :
					uri = "help_people.html";
					break;
				case (int)MainFormTabs.Relations :
					uri = "help_relations.html";
					break;
			}
			// przejdz na zakładkę informacyjną
			if (tabMain.SelectedIndex != tabMain.TabPages.IndexOf(tabPageInfo))
				tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageInfo);
			Navigate(AppData.getURI(uri));
		}
		
		/// <summary>
		/// Pobiera indeks aktualnie wybranej osoby z ListView.
		/// </summary>
		private int getSelectedPerson()
		{
			// Returns the AppData index stored in ImageIndex of the first selected item, not its
			// row in the list; -1 means no selection.
			if (listPersons.SelectedIndices.Count > 0)
				return listPersons.Items[listPersons.SelectedIndices[0]].ImageIndex;
			else
				return -1;
		}

		/// <summary>
		/// Wybiera osobę w liście ListView.
		/// </summary>
		private void setSelectedPerson(int personIdx)
		{
			// -1 is the "no selection" value from getSelectedPerson, so there is nothing to
			// restore.
			if (personIdx == -1)
				return;
			else
			{
				// If the category filter hides this person, no item matches and the list is left
				// with nothing selected.
				foreach (ListViewItem item in listPersons.Items)
				{
					// Only the first item with this AppData index is selected; the selection of
					// other items is not changed here.
					if (item.ImageIndex == personIdx)
					{
						item.Selected = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Pobiera nazwę aktualnie wybranej osoby z ListView.
		/// </summary>
		private string getSelectedPersonName()
		{
			// Column 0 holds the person's name, as fillPeopleList builds each row.
			if (listPersons.SelectedIndices.Count > 0)
				return listPersons.Items[listPersons.SelectedIndices[0]].SubItems[0].Text;
			else
				return null;
		}

		/// <summary>
		/// Wybiera osobę w liście ListView.
		/// </summary>
		private void setSelectedPersonName(string name)
		{
			// null comes from getSelectedPersonName when nothing was selected.
			if (name == null)
				return;
			else
			{
				foreach (ListViewItem item in listPersons.Items)
				{
					// Matching ignores case, so "Anna" selects an item named "ANNA".
					if (String.Compare(item.SubItems[0].Text, name, true) == 0)
					{
						item.Selected = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Włącza odpowiednie przyciski w zakładce Ludzie.
		/// </summary>
		protected void updatePeopleButtons()
		{
			// Edit, details and type info act on a single person, so they need exactly one
			// selected row; delete only needs at least one.
			bPeopleEdit.Enabled     = listPersons.SelectedIndices.Count == 1;
			bPeopleDelete.Enabled   = listPersons.SelectedIndices.Count > 0;
			bPeopleDetails.Enabled  = listPersons.SelectedIndices.Count == 1;
			bPeopleTypeInfo.Enabled  = listPersons.SelectedIndices.Count == 1;
		}

		/// <summary>
		/// Wypełnia listę ludzi (ListView) aktualna zawartością AppData.
		/// </summary>
		protected void fillPeopleList()
		{
			// The list is rebuilt from scratch. Callers such as cbPeopleCats_SelectedIndexChanged
			// save and then restore the selection around this call.
			listPersons.Items.Clear();
			// The four column texts are name, short type, precision as a percentage and short
			// date.
			string[] row = new String[4];
			for (int i = 0; i < AppData.PersonsCount; i++)
			{
				PersonItem person = AppData.Person(i);
				// With a category set, people whose Category differs are skipped. The comparison
				// is case-sensitive, so "Work" does not match "work".
				if (peopleCategory.Length > 0)
				{
					if (String.Compare(peopleCategory, person.Category) != 0)
						continue;
				}
				row[0] = person.Name;
				row[1] = SocioBase.TypeShort(person.Type);
				// Example: a Precision of 75 is shown as "75%".
				row[2] = String.Format("{0}%", person.Precision);
				row[3] = person.Date.ToShortDateString();
				ListViewItem lvItem = new ListViewItem(row);
				// ImageIndex keeps the AppData index i even when filtered rows are skipped. For
				// example, with persons 0 and 2 shown, the second row carries 2.
				lvItem.ImageIndex = i;
				listPersons.Items.Add(lvItem);
			}
		}

		/// <summary>
		/// Obsługa zdarzenia SelectedIndexChanged przez ListView.
		/// </summary>
		private void listPersons_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection changes only affect which buttons are enabled.
			updatePeopleButtons();
		}

		/// <summary>
		/// Obsługa zdarzenia Click przez bPeopleAdd.
		/// </summary>
		private void bPeopleAdd_Click(object sender, System.EventArgs e)
		{
			addPerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Click przez bPeopleEdit.
		/// </summary>
		private void bPeopleEdit_Click(object sender, System.EventArgs e)
		{
			editPerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Click przez bPeopleDelete.
		/// </summary>
		private void bPeopleDelete_Click(object sender, System.EventArgs e)
		{
			deletePerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Click przez bPeopleNewTest.
		/// </summary>
		private void bPeopleNewTest_Click(object sender, System.EventArgs e)
		{
			doNewTest();
		}

		/// <summary>
		/// Obsługa zdarzenia Click przez bPeopleDetails.
		/// </summary>
		private void bPeopleDetails_Click(object sender, System.EventArgs e)
		{
			showPersonDetails();
		}

		/// <summary>
		/// Obsługa zdarzenia Click przez bPeopleTypeInfo.
		/// </summary>
		private void bPeopleTypeInfo_Click(object sender, System.EventArgs e)
		{
			// The button is enabled only for a single selection; the -1 check still covers a call
			// with nothing selected.
			int item = getSelectedPerson();
			if (item != -1)
				showType(AppData.Person(item).Type);
		}

		/// <summary>
		/// Obsługa zdarzenia ItemActivate przez listPersons.
		/// </summary>
		private void listPersons_ItemActivate(object sender, System.EventArgs e)
		{
			showPersonDetails();
		}

		/// <summary>
		/// Obsługa zdarzenia SelectedIndexChanged dla cbPeopleCats.
		/// </summary>
		private void cbPeopleCats_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Item 0 means "all categories", as does -1 (no item); any higher item's text becomes
			// the filter.
			int catIndex = cbPeopleCats.SelectedIndex;
			if (catIndex > 0)
				peopleCategory = (string)cbPeopleCats.Items[catIndex];
			else
				peopleCategory = "";
			// The selection is saved as an AppData index before the list is rebuilt, and
			// reselected afterwards if the person still passes the filter.
			int personIdx = getSelectedPerson();
			fillPeopleList();
			setSelectedPerson(personIdx);
			updatePeopleButtons();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleDetails.
		/// </summary>
		private void menuPeopleDetails_Click(object sender, System.EventArgs e)
		{
			showPersonDetails();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleType.
		/// </summary>
		private void menuPeopleType_Click(object sender, System.EventArgs e)
		{
			// Same as the type-info button: shows the page for the first selected person's type.
			int personIdx = getSelectedPerson();
			if (personIdx != -1)
				showType(AppData.Person(personIdx).Type);
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleRels.
		/// </summary>
		private void menuPeopleRels_Click(object sender, System.EventArgs e)
		{
			showPersonRelations();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleTest.
		/// </summary>
		private void menuPeopleTest_Click(object sender, System.EventArgs e)
		{
			doNewTest();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleAdd.
		/// </summary>
		private void menuPeopleAdd_Click(object sender, System.EventArgs e)
		{
			addPerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleModify.
		/// </summary>
		private void menuPeopleModify_Click(object sender, System.EventArgs e)
		{
			editPerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleDelete.
		/// </summary>
		private void menuPeopleDelete_Click(object sender, System.EventArgs e)
		{
			deletePerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleImport.
		/// </summary>
		private void menuPeopleImport_Click(object sender, System.EventArgs e)
		{
			importPerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla menuPeopleExport.
		/// </summary>
		private void menuPeopleExport_Click(object sender, System.EventArgs e)
		{
			exportPerson();
		}

		/// <summary>
		/// Obsługa zdarzenia Popup dla ContextMenu.
		/// </summary>
		private void menuPeople_Popup(object sender, System.EventArgs e)
		{
			// Each of these items but Add acts on the selection, so those follow whether anything
			// is selected.
			bool selected = listPersons.SelectedIndices.Count > 0;
			// Import and Test are not touched here and stay enabled whatever is selected.
			menuPeopleDetails.Enabled = selected;
			menuPeopleType.Enabled    = selected;
			menuPeopleRels.Enabled    = selected;
			menuPeopleAdd.Enabled     = true;
			menuPeopleModify.Enabled  = selected;
			menuPeopleDelete.Enabled  = selected;
			menuPeopleExport.Enabled  = selected;
		}

		/// <summary>
		/// Dodaje nową osobę.
		/// </summary>
		protected void addPerson()
		{
			// PersonEdit's own dialogResult field, not ShowDialog's return value, decides whether
			// the entry is used.
			PersonEdit se = new PersonEdit();
			se.ShowDialog();
			// On OK, a name that is already stored is replaced only after confirmation. Cancel is
			// the default button, so the default answer keeps the old person.
			if (se.dialogResult == DialogResult.OK)
			{
				// wez info o osobie
				int idx = AppData.indexOfPerson(se.Person.Name);
				if (idx != -1)
				{
					// osoba juz istnieje : usun ja
					// zapytaj czy wymienić istniejącą osobę
					if (DialogResult.OK != MessageBox.Show(AppData.GetTextString("ReplacePersonM"), AppData.GetTextString("ReplacePersonH"), 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
					{
						// Returning here skips BringToFront and Focus below, but the dialog is
						// still disposed.
						se.Dispose();
						return;
					}
					// usun osobę
					AppData.removePerson(idx);
				}
				// dodaj osobę
				AppData.addPerson(se.Person);
				// uaktualnij info o ludziach
				updatePeople();
			}
			// The dialog is disposed on both the OK and the cancel paths.
			se.Dispose();
			// Brings the main form back in front after the modal dialog closes.
			this.BringToFront();
			this.Focus();
		}

		/// <summary>
		/// Edytuje wybraną osobę.
		/// </summary>
		protected void editPerson()
		{
			// pobierz wybrana osobe
			int personIdx = getSelectedPerson();
			// Only a single selected person is edited; with several selected, the first one is
			// used.
			if (personIdx == -1)
				return;
			// The PersonItem from AppData is changed in place below, not replaced.
			PersonItem person = AppData.Person(personIdx);
			if (person == null)
				return;
			// edytuj
			PersonEdit se = new PersonEdit(person);
			se.ShowDialog();
			// The edited values are read from se.Person and copied onto the stored object only
			// after OK.
			if (se.dialogResult == DialogResult.OK)
			{
				// person already exists?
				int idx = AppData.indexOfPerson(se.Person.Name);
				// Keeping the same name passes, since idx then equals personIdx. A name that
				// belongs to another person blocks the whole edit, and only a message is shown.
				if ((idx != -1) && (idx != personIdx))
				{
					// info them that they cannot modify this name
					MessageBox.Show(AppData.GetTextString("RenamePersonM"), AppData.GetTextString("RenamePersonH"), 
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
				else
				{
					// Fields are copied one by one into the stored PersonItem. personUpdated is
					// then told about that same object.
					person.Name     = se.Person.Name;
					person.Category = se.Person.Category;
					person.Type     = se.Person.Type;
					person.Precision = se.Person.Precision;
					person.Date     = se.Person.Date;
					// update person
					AppData.personUpdated(person);
					// update peaple window
					updatePeople();
				}
			}
			se.Dispose();
			this.BringToFront();
			this.Focus();
		}

		/// <summary>
		/// Usuwa wybraną osobę.
		/// </summary>
		protected void deletePerson()
		{
			// pobierz wybrana osobe
			int personIdx = getSelectedPerson();
			// Only the first selected person is removed, even when several are selected. The
			// Yes/No prompt defaults to Yes.
			if (personIdx == -1)
				return;
			// spytaj czy na pewno
			if (DialogResult.Yes == MessageBox.Show(AppData.GetTextString("PersonDeleteM"), AppData.GetTextString("PersonDeleteH"), 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
			{
				// usuń wybraną osobę
				AppData.removePerson(personIdx);
				// uaktualnij info o ludziach
				updatePeople();
			}
		}

		/// <summary>
		/// Importuje osoby.
		/// </summary>
		protected void importPerson()
		{
			// create open file dialog
			OpenFileDialog ofd = new OpenFileDialog();
			// The same filter is used by exportPerson, so exported .snp files show up here first.
			ofd.Filter = "SocioNET Person File (*.snp)|*.snp|All Files (*.*)|*.*";
			ofd.FilterIndex = 1;
			// show dialog
            DialogResult res = ofd.ShowDialog();
			// Any result other than OK leaves the people unchanged.
			if (res == DialogResult.OK)
			{
				// check existance
				if (!File.Exists(ofd.FileName))
				{
					// The file name is the message text and the read-error string is the title.
					MessageBox.Show(ofd.FileName, AppData.GetTextString("FileReadError"));
					return;
				}
				// read file
				bool refreshList = false;
				// The reader is created outside the try, and the finally below closes it on both
				// normal and failing reads.
				BinaryReader reader = new BinaryReader(File.OpenRead(ofd.FileName));
				try
				{
					// File layout, as written by exportPerson: an Int32 count followed by that
					// many records read by PersonItem.Load. A count of 0 or less reads nothing.
					int count = reader.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						// A new PersonItem is created for each record, so each added person is a
						// separate object.
						PersonItem person = new PersonItem();
						person.Load(reader);
						// test czy osoba z taka nazwa istnieje
						int idx = AppData.indexOfPerson(person.Name);
						// For a duplicate name, each record is asked about on its own, with No as
						// the default. No skips that record and keeps the stored person.
						if (idx != -1)
	                    {
							// osoba juz istnieje : usun ja
							//zapytaj czy wymienić istniejącą osobę
							if (DialogResult.Yes != MessageBox.Show(person.Name + ": " + AppData.GetTextString("ReplacePersonM"), AppData.GetTextString("ReplacePersonH"), 
								MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
								continue;
							// usun osobę
							AppData.removePerson(idx);
						}
						// dodaj osobę
						AppData.addPerson(person);
						// Set after any person is added, so a read error part way through still
						// refreshes the list for the people already imported.
						refreshList = true;
					}
				}
				catch (SystemException ex)
				{
					// A failing record stops the import. People added before it stay in AppData.
					MessageBox.Show(ofd.FileName + ": " + ex.GetType().ToString() + " - " + ex.Message, AppData.GetTextString("FileReadError"));
				}
				finally
				{
					// Closing the reader also closes the file stream it was built on.
					reader.Close();
				}
				// refresh person list
				if (refreshList)
					updatePeople();
			}
		}

		/// <summary>
		/// Eksportuje zaznaczone osoby.
		/// </summary>
		protected void exportPerson()
		{
			// create save file dialog
			SaveFileDialog sfd = new SaveFileDialog();
			// Same filter as importPerson.
			sfd.Filter = "SocioNET Person File (*.snp)|*.snp|All Files (*.*)|*.*";
			sfd.FilterIndex = 1;
			// ustaw default file name
			if (listPersons.SelectedIndices.Count > 0)
				sfd.FileName = listPersons.Items[listPersons.SelectedIndices[0]].SubItems[0].Text;
			// show dialog
			DialogResult res = sfd.ShowDialog();
			// FileMode.Create below overwrites an existing file of that name.
			if (res == DialogResult.OK)
			{
				// write file
				BinaryWriter writer = new BinaryWriter(File.Open(sfd.FileName, FileMode.Create));
				try
				{
					// The count comes first, as importPerson expects, and it equals the number of
					// records written by the loop.
					writer.Write(listPersons.SelectedIndices.Count);
					// SelectedIndices are list rows; each row's ImageIndex maps it back to the
					// AppData person.
					foreach (int i in listPersons.SelectedIndices)
					{
						// Rows hidden by the category filter cannot be selected, so only the
						// visible people that are selected are exported.
						PersonItem person = AppData.Person(listPersons.Items[i].ImageIndex);
						person.Save(writer);
					}
				}
				catch (SystemException ex)
				{
					// A write error is reported with the file name and exception type; the writer
					// is still closed below.
					MessageBox.Show(sfd.FileName + ": " + ex.GetType().ToString() + " - " + ex.Message, AppData.GetTextString("FileWriteError"));
				}
				finally
				{
					// Closing the writer also closes the file stream.
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Wykonuje nowy test.
		/// </summary>
		protected void doNewTest()
		{
			// dodaj nowa osobe
			TestNewPerson ts = new TestNewPerson();
			// Name, category and test mode are copied out before the dialog is disposed, because
			// they are used after it is gone.
			ts.ShowDialog();
			bool dialogRes = ts.dialogResult == DialogResult.OK;
			string personName = ts.PersonName;
			string personCategory = ts.PersonCategory;
			bool quickTest = ts.QuickTest;
			ts.Dispose();

			if (dialogRes)
			{
				// sprawdz czy taka osoba juz istnieje
				int idx = AppData.indexOfPerson(personName);
				// Replacement is confirmed before the test starts; the old person is removed only
				// after a completed test.
				if (idx != -1)
				{
					// pokaż komunikat
					if (DialogResult.OK != MessageBox.Show(AppData.GetTextString("ReplacePersonM"), AppData.GetTextString("ReplacePersonH"), 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
						return;
				}
				// test
				fTest ft = new fTest(quickTest);
				// The fTest dialog collects answers; quickTest is passed to its constructor.
				ft.ShowDialog();
				// Stays -1 unless a person was added, and that decides below whether results are
				// shown.
				int newPerson = -1; // wynik testu
				// If the test is cancelled, an existing person with this name is kept unchanged.
				if (ft.dialogResult == DialogResult.OK)
				{
					// usuń starą osobę
					if (idx != -1)
						AppData.removePerson(idx);
					// nowa osoba
					PersonItem person = new PersonItem();
					person.Name = personName;
					person.Category = personCategory;
					person.Date = DateTime.Now;
					person.TestRes = ft.Results;
					// Type and precision are both derived from the raw results: the type first,
					// then how close the results are to that type.
					person.Type = SocioBase.Type(person.TestRes);
					person.Precision = SocioBase.TypeProximity(person.TestRes, person.Type);
					// The index returned by addPerson is later passed to showPersonDetails to open
					// the new person.
					newPerson = AppData.addPerson(person);
					// uaktualnij info o ludziach
					updatePeople();
				}
				// Disposed only after ft.Results has been copied into the person.
				ft.Dispose();
				// The details dialog brings the form to front itself, so the else branch only
				// handles a cancelled test.
				if (newPerson >= 0)
				{
					MessageBox.Show(AppData.GetTextString("TestResultsM"), AppData.GetTextString("TestResultsH"), 
						MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					// widok nowej/zmienionej osobyb
					showPersonDetails(newPerson, false);
				}
				else
				{
					this.BringToFront();
					this.Focus();
				}
			}
		}

		/// <summary>
		/// Oblicza i wyświetla szczegóły dla wybranej osoby.
		/// </summary>
		protected void showPersonDetails()
		{
			// Details always open for the first selected person's AppData index.
			int personIdx = getSelectedPerson();
			if (personIdx == -1)
				return;
			showPersonDetails(personIdx, false);
		}

		/// <summary>
		/// Oblicza i wyświetla szczegóły dla wybranej osoby.
		/// </summary>
		protected void showPersonDetails(int personIdx, bool afterTest)
		{
			// A null person ends the method without showing anything.
			PersonItem person = AppData.Person(personIdx);
			if (person == null)
				return;
			// The shared dialog is loaded with this person before each display.
			detailsDialog.Initialize(person, afterTest);
			detailsDialog.ShowDialog();
			// The dialog can change the person, so the change is reported and the tabs are
			// refreshed whatever way the dialog was closed.
			AppData.personUpdated(person);
			updatePeople();
			// A type redirect wins over a relations redirect if both are set; each one moves to
			// the info tab.
			if (detailsDialog.redirectToType)
				showType(detailsDialog.redirectType);
			else if (detailsDialog.redirectToRels)
				showRelations(detailsDialog.redirectRels);
			this.BringToFront();
			this.Focus();
		}

		/// <summary>
		/// Pokazuje relacje wybranej osoby.
		/// </summary>
		protected void showPersonRelations()
		{
			// Uses the first selected person, as showPersonDetails does.
			int personIdx = getSelectedPerson();
			if (personIdx == -1)
				return;
			showPersonRelations(personIdx);
		}

		/// <summary>
		/// Pokazuje relacje wybranej osoby.
		/// </summary>
		protected void showPersonRelations(int personIdx)
		{
			// uaktualnij controls
			checkRel1Person.Checked = true;
			// Checking the boxes makes both combos list people; CheckedChanged refills them only
			// when the state actually changes.
			checkRel2Person.Checked = true;
			// przejdz na strone realcji
			tabMain.SelectedIndex = tabMain.TabPages.IndexOf(tabPageRels);
			// wybierz person
			cbRel1.SelectedIndex = personIdx;
		}

		/// <summary>
		/// Uaktualnia zawartość dla strony ludzi.
		/// </summary>
		protected void updatePeople()
		{
			// pobierz aktualną osobę
			string selectedName = getSelectedPersonName();
			// wypełnij combo z kategoriami
			AppData.fillCategoriesCombo(cbPeopleCats);
			// ustaw aktualną kategorię
			int index = 0;
			// If the saved category is no longer in the refilled combo, the list falls back to
			// item 0, that is, all categories.
			if (peopleCategory.Length > 0)
			{
				index = AppData.findComboString(cbPeopleCats, peopleCategory, true);
				if (index == -1)
					index = 0;
			}
			// updatePeople never calls fillPeopleList itself. The list is rebuilt by
			// cbPeopleCats_SelectedIndexChanged, which setting SelectedIndex raises when the index
			// changes.
			cbPeopleCats.SelectedIndex = index;
			// The selection is restored by name, so the same person is selected again after the
			// list is rebuilt.
			setSelectedPersonName(selectedName);
			// włącz/wyłącz odpowiednie przyciski
			updatePeopleButtons();
			// With no people, unchecking the boxes makes their CheckedChanged handlers refill
			// the combos with types.
			if (AppData.PersonsCount == 0)
			{
				// wyłącz opcje relacji
				checkRel1Person.Checked = false;
				// With the boxes cleared, both combos list types instead.
				checkRel2Person.Checked = false;
			}
			else
			{
				// uaktualnij control dla relacji
				if (checkRel1Person.Checked)
					fillRelationsCombo(cbRel1, checkRel1Person.Checked);
				// Unchecked combos hold types, which do not depend on the people list, so they are
				// not refilled.
				if (checkRel2Person.Checked)
					fillRelationsCombo(cbRel2, checkRel2Person.Checked);
			}
			// The person option can only be turned on while people exist.
			checkRel1Person.Enabled = (AppData.PersonsCount > 0);
			checkRel2Person.Enabled = (AppData.PersonsCount > 0);
		}

		/// <summary>
		/// Obsługa zdarzenia CheckedChanged dla checkRel1Person.
		/// </summary>
		private void checkRel1Person_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggling between people and types refills the combo and selects item 0.
			fillRelationsCombo(cbRel1, checkRel1Person.Checked);
		}

		/// <summary>
		/// Obsługa zdarzenia CheckedChanged dla checkRel2Person.
		/// </summary>
		private void checkRel2Person_CheckedChanged(object sender, System.EventArgs e)
		{
			fillRelationsCombo(cbRel2, checkRel2Person.Checked);
		}

		/// <summary>
		/// Obsługa zdarzenia SelectedIndexChanged dla cbRel1.
		/// </summary>
		private void cbRel1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Either combo changing recomputes both relation labels.
			relationsCompare();
		}

		/// <summary>
		/// Obsługa zdarzenia SelectedIndexChanged dla cbRel2.
		/// </summary>
		private void cbRel2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			relationsCompare();
		}
		
		/// <summary>
		/// Obsługa zdarzenia Click dla bRelShow.
		/// </summary>
		private void bRelShow_Click(object sender, System.EventArgs e)
		{
			// Uses the types last resolved by relationsCompare. The button is enabled only after
			// both combos have a selection.
			showRelations(SocioBase.Relations(relType1, relType2));
		}

		/// <summary>
		/// Obsługa zdarzenia Click dla bRels1TypeInfo.
		/// </summary>
		private void bRels1TypeInfo_Click(object sender, System.EventArgs e)
		{
			// relType1 is set by relationsCompare, which also enables bRelShow.
			showType(relType1);
		}
		
		/// <summary>
		/// Obsługa zdarzenia Click dla bRels2TypeInfo.
		/// </summary>
		private void bRels2TypeInfo_Click(object sender, System.EventArgs e)
		{
			showType(relType2);
		}
		
		/// <summary>
		/// Wypełnia combo z person lub types.
		/// </summary>
		private void fillRelationsCombo(ComboBox combo, bool withPersons)
		{
			// With people, combo index i stands for AppData person i; with types, it stands for
			// the SocioType with value i. relationsCompare relies on both mappings.
			if (withPersons)
				AppData.fillPersonsCombo(combo);
			else
				SocioBase.fillTypesCombo(combo);
			// Setting index 0 raises SelectedIndexChanged, so relationsCompare runs right after
			// every refill.
			combo.SelectedIndex = 0;
		}

		/// <summary>
		/// Pokazuje relcje dla kombinacji wybranych cb.
		/// </summary>
		private void relationsCompare()
		{
			// The indexes are turned into types below. For example, with people shown, index 2
			// means AppData.Person(2).Type.
			int one = cbRel1.SelectedIndex;
			int two = cbRel2.SelectedIndex;
			// With either combo empty, the results are cleared and the relations page button is
			// disabled.
			if ((one == -1) || (two == -1))
			{
				lRel1Res.Text  = "";
				lRel2Res.Text  = "";
				bRelShow.Enabled = false;
				return;
			}
			// An index past the number of people falls back to the type cast, even with the box
			// checked.
			if (checkRel1Person.Checked && (one < AppData.PersonsCount))
				relType1 = AppData.Person(one).Type;
			else
				relType1 = (SocioType)one;
			// The same mapping applies to the second combo, which is read independently.
			if (checkRel2Person.Checked && (two < AppData.PersonsCount))
				relType2 = AppData.Person(two).Type;
			else
				relType2 = (SocioType)two;
			// The labels show the relation in both directions: lRel1Res is 1 toward 2, and
			// lRel2Res is 2 toward 1.
			lRel1Res.Text = SocioBase.RelationsName(relType1, relType2);
			lRel2Res.Text = SocioBase.RelationsName(relType2, relType1);
			bRelShow.Enabled = true;
		}
		
#region MainForm tabs.

		/// <summary>
		/// Values must match the order tabs are added to tabMain in InitializeComponent.
		/// </summary>
		private enum MainFormTabs : int {
			Info		= 0,
			People		= 1,
			Relations	= 2
		}

#endregion

#region ToolBar buttons.

		/// <summary>
		/// Values must match the order of toolBar.Buttons.Add in InitializeComponent, including the
		/// three separators.
		/// </summary>
		private enum MainFormToolbar : int {
			Home		= 0,
			Types		= 1,
			Relations	= 2,
			Separator1	= 3,
			Help		= 4,
			Separator2	= 5,
			Back		= 6,
			Separator3	= 7,
			Language	= 8
		}

#endregion

	}
}
