/*
 * Shows one person's details on four tabs: the name, type and four scale bars, a ranked list of
 * probable types, the relation to each stored person, and editable notes. The caller sets the
 * person with Initialize; every time the form is activated, fillData rebuilds the tabs from
 * Person, and every deactivation writes the notes back. Some buttons change the person's type in
 * place. Others close the form after storing a chosen type or relation in public redirect fields,
 * with a flag that tells which one holds a choice.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Socio
{
	public class DetailsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox tbPerson;
		private System.Windows.Forms.ListView listTypes;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.ColumnHeader colPrecision;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbType;
		private System.Windows.Forms.TabControl tabDetails;
		private System.Windows.Forms.TabPage tabPageSummary;
		private System.Windows.Forms.TabPage tabPageTypes;
		private System.Windows.Forms.TabPage tabPageRels;
		private System.Windows.Forms.TabPage tabPageNotes;
		private System.Windows.Forms.TextBox tbNotes;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelEI;
		private System.Windows.Forms.Panel panelSN;
		private System.Windows.Forms.Panel panelScales;
		private System.Windows.Forms.Panel panelTF;
		private System.Windows.Forms.Panel panelJP;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ColumnHeader colRelsName;
		private System.Windows.Forms.ColumnHeader colRelsRels;
		private System.Windows.Forms.ListView listRels;
		private System.Windows.Forms.MainMenu mainMenuDD;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
		private ImageButton bShowPersonType;
		private ImageButton bChangeType;
		private ImageButton bShowType;
		private ImageButton bShowRels;

		/// <summary>
		/// Holds ProbableType entries in the same order as the rows of listTypes, so a selected row
		/// index can be used directly as an index into this list.
		/// </summary>
		private ArrayList typesList;
		private PersonItem Person;
		/// <summary>
		/// Meaningful only when the matching flag, redirectToType or redirectToRels, is true;
		/// Initialize clears both flags.
		/// </summary>
		public SocioType redirectType;
		public SocioRelations redirectRels;
		public bool redirectToType;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox tbCurType;
		public bool redirectToRels;


		public DetailsDialog()
		{
			typesList = new ArrayList();
			InitializeComponent();
			// Runs after InitializeComponent because it adds buttons to tab pages that the
			// designer code creates.
			this.InitializeAdditionalComponents();
		}


		/// <summary>
		/// Only resets state and picks the starting tab: index 1 (Types) after a test, index 0
		/// (Summary) otherwise. The controls are filled later, when Activated calls fillData.
		/// </summary>
		public void Initialize(PersonItem person, bool afterTest)
		{
			redirectToType = false;
			redirectToRels = false;
			Person = person;
			tabDetails.SelectedIndex = afterTest ? 1 : 0;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

	
		#region Windows Form Designer generated code


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DetailsDialog));
            this.mainMenuDD = new System.Windows.Forms.MainMenu();
            this.tbPerson = new System.Windows.Forms.TextBox();
            this.tbType = new System.Windows.Forms.TextBox();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.listTypes = new System.Windows.Forms.ListView();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colPrecision = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tabPageSummary = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelScales = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelSN = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelJP = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelTF = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEI = new System.Windows.Forms.Panel();
            this.tabPageTypes = new System.Windows.Forms.TabPage();
            this.tbCurType = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tabPageRels = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.listRels = new System.Windows.Forms.ListView();
            this.colRelsName = new System.Windows.Forms.ColumnHeader();
            this.colRelsRels = new System.Windows.Forms.ColumnHeader();
            this.tabPageNotes = new System.Windows.Forms.TabPage();
            this.tbPerson.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tbPerson.Enabled")));
            this.tbPerson.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "tbPerson.Font")));
            this.tbPerson.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tbPerson.Location")));
            this.tbPerson.MaxLength = ((int)(Socio.AppData.GetObject(resources, "tbPerson.MaxLength")));
            this.tbPerson.Multiline = ((bool)(Socio.AppData.GetObject(resources, "tbPerson.Multiline")));
            this.tbPerson.PasswordChar = ((char)(Socio.AppData.GetObject(resources, "tbPerson.PasswordChar")));
            this.tbPerson.ReadOnly = true;
            this.tbPerson.ScrollBars = ((System.Windows.Forms.ScrollBars)(Socio.AppData.GetObject(resources, "tbPerson.ScrollBars")));
            this.tbPerson.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tbPerson.Size")));
            this.tbPerson.Text = Socio.AppData.GetString(resources, "tbPerson.Text");
            this.tbPerson.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "tbPerson.TextAlign")));
            this.tbPerson.Visible = ((bool)(Socio.AppData.GetObject(resources, "tbPerson.Visible")));
            this.tbPerson.WordWrap = ((bool)(Socio.AppData.GetObject(resources, "tbPerson.WordWrap")));
            this.tbType.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tbType.Enabled")));
            this.tbType.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "tbType.Font")));
            this.tbType.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tbType.Location")));
            this.tbType.MaxLength = ((int)(Socio.AppData.GetObject(resources, "tbType.MaxLength")));
            this.tbType.Multiline = ((bool)(Socio.AppData.GetObject(resources, "tbType.Multiline")));
            this.tbType.PasswordChar = ((char)(Socio.AppData.GetObject(resources, "tbType.PasswordChar")));
            this.tbType.ReadOnly = true;
            this.tbType.ScrollBars = ((System.Windows.Forms.ScrollBars)(Socio.AppData.GetObject(resources, "tbType.ScrollBars")));
            this.tbType.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tbType.Size")));
            this.tbType.Text = Socio.AppData.GetString(resources, "tbType.Text");
            this.tbType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "tbType.TextAlign")));
            this.tbType.Visible = ((bool)(Socio.AppData.GetObject(resources, "tbType.Visible")));
            this.tbType.WordWrap = ((bool)(Socio.AppData.GetObject(resources, "tbType.WordWrap")));
            this.tbNotes.WordWrap = true;
            this.tbNotes.Multiline = true;
            this.tbNotes.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbNotes.ScrollBars = ((System.Windows.Forms.ScrollBars)(Socio.AppData.GetObject(resources, "tbNotes.ScrollBars")));
            this.tbNotes.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tbNotes.Location")));
            this.tbNotes.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tbNotes.Size")));
            this.listTypes.Columns.Add(this.colType);
            this.listTypes.Columns.Add(this.colPrecision);
            this.listTypes.Enabled = ((bool)(Socio.AppData.GetObject(resources, "listTypes.Enabled")));
            this.listTypes.FullRowSelect = true;
            this.listTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listTypes.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "listTypes.Location")));
            this.listTypes.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "listTypes.Size")));
            this.listTypes.View = System.Windows.Forms.View.Details;
            this.listTypes.Visible = ((bool)(Socio.AppData.GetObject(resources, "listTypes.Visible")));
            this.listTypes.ItemActivate += new System.EventHandler(this.listTypes_ItemActivate);
            this.listTypes.SelectedIndexChanged += new System.EventHandler(this.listTypes_SelectedIndexChanged);
            this.colType.Text = Socio.AppData.GetString(resources, "colType.Text");
            this.colType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "colType.TextAlign")));
            this.colType.Width = ((int)(Socio.AppData.GetObject(resources, "colType.Width")));
            this.colPrecision.Text = Socio.AppData.GetString(resources, "colPrecision.Text");
            this.colPrecision.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "colPrecision.TextAlign")));
            this.colPrecision.Width = ((int)(Socio.AppData.GetObject(resources, "colPrecision.Width")));
            this.label1.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label1.Font")));
            this.label1.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label1.Location")));
            this.label1.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label1.Size")));
            this.label1.Text = Socio.AppData.GetString(resources, "label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label1.TextAlign")));
            this.label1.Visible = ((bool)(Socio.AppData.GetObject(resources, "label1.Visible")));
            this.label2.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label2.Enabled")));
            this.label2.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label2.Font")));
            this.label2.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label2.Location")));
            this.label2.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label2.Size")));
            this.label2.Text = Socio.AppData.GetString(resources, "label2.Text");
            this.label2.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label2.TextAlign")));
            this.label2.Visible = ((bool)(Socio.AppData.GetObject(resources, "label2.Visible")));
            this.label3.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label3.Enabled")));
            this.label3.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label3.Font")));
            this.label3.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label3.Location")));
            this.label3.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label3.Size")));
            this.label3.Text = Socio.AppData.GetString(resources, "label3.Text");
            this.label3.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label3.TextAlign")));
            this.label3.Visible = ((bool)(Socio.AppData.GetObject(resources, "label3.Visible")));
            this.label6.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label6.Enabled")));
            this.label6.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label6.Font")));
            this.label6.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label6.Location")));
            this.label6.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label6.Size")));
            this.label6.Text = Socio.AppData.GetString(resources, "label6.Text");
            this.label6.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label6.TextAlign")));
            this.label6.Visible = ((bool)(Socio.AppData.GetObject(resources, "label6.Visible")));
            this.label7.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label7.Enabled")));
            this.label7.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label7.Font")));
            this.label7.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label7.Location")));
            this.label7.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label7.Size")));
            this.label7.Text = Socio.AppData.GetString(resources, "label7.Text");
            this.label7.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label7.TextAlign")));
            this.label7.Visible = ((bool)(Socio.AppData.GetObject(resources, "label7.Visible")));
            this.label10.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label10.Enabled")));
            this.label10.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label10.Font")));
            this.label10.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label10.Location")));
            this.label10.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label10.Size")));
            this.label10.Text = Socio.AppData.GetString(resources, "label10.Text");
            this.label10.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label10.TextAlign")));
            this.label10.Visible = ((bool)(Socio.AppData.GetObject(resources, "label10.Visible")));
            this.label11.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label11.Enabled")));
            this.label11.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label11.Font")));
            this.label11.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label11.Location")));
            this.label11.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label11.Size")));
            this.label11.Text = Socio.AppData.GetString(resources, "label11.Text");
            this.label11.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label11.TextAlign")));
            this.label11.Visible = ((bool)(Socio.AppData.GetObject(resources, "label11.Visible")));
            this.label14.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label14.Enabled")));
            this.label14.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label14.Font")));
            this.label14.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label14.Location")));
            this.label14.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label14.Size")));
            this.label14.Text = Socio.AppData.GetString(resources, "label14.Text");
            this.label14.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label14.TextAlign")));
            this.label14.Visible = ((bool)(Socio.AppData.GetObject(resources, "label14.Visible")));
            this.label4.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label4.Enabled")));
            this.label4.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label4.Font")));
            this.label4.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label4.Location")));
            this.label4.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label4.Size")));
            this.label4.Text = Socio.AppData.GetString(resources, "label4.Text");
            this.label4.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label4.TextAlign")));
            this.label4.Visible = ((bool)(Socio.AppData.GetObject(resources, "label4.Visible")));
            this.tabDetails.Controls.Add(this.tabPageSummary);
            this.tabDetails.Controls.Add(this.tabPageTypes);
            this.tabDetails.Controls.Add(this.tabPageRels);
            this.tabDetails.Controls.Add(this.tabPageNotes);
            this.tabDetails.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tabDetails.Enabled")));
            this.tabDetails.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "tabDetails.Font")));
            this.tabDetails.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tabDetails.Location")));
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tabDetails.Size")));
            this.tabDetails.Visible = ((bool)(Socio.AppData.GetObject(resources, "tabDetails.Visible")));
            this.tabPageSummary.Controls.Add(this.label5);
            this.tabPageSummary.Controls.Add(this.tbPerson);
            this.tabPageSummary.Controls.Add(this.tbType);
            this.tabPageSummary.Controls.Add(this.label8);
            this.tabPageSummary.Controls.Add(this.panelScales);
            this.tabPageSummary.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tabPageSummary.Enabled")));
            this.tabPageSummary.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tabPageSummary.Location")));
            this.tabPageSummary.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tabPageSummary.Size")));
            this.tabPageSummary.Text = Socio.AppData.GetString(resources, "tabPageSummary.Text");
            this.label5.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label5.Enabled")));
            this.label5.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label5.Font")));
            this.label5.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label5.Location")));
            this.label5.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label5.Size")));
            this.label5.Text = Socio.AppData.GetString(resources, "label5.Text");
            this.label5.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label5.TextAlign")));
            this.label5.Visible = ((bool)(Socio.AppData.GetObject(resources, "label5.Visible")));
            this.label8.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label8.Enabled")));
            this.label8.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label8.Font")));
            this.label8.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label8.Location")));
            this.label8.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label8.Size")));
            this.label8.Text = Socio.AppData.GetString(resources, "label8.Text");
            this.label8.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label8.TextAlign")));
            this.label8.Visible = ((bool)(Socio.AppData.GetObject(resources, "label8.Visible")));
            this.panelScales.Controls.Add(this.label10);
            this.panelScales.Controls.Add(this.panel2);
            this.panelScales.Controls.Add(this.panel4);
            this.panelScales.Controls.Add(this.label11);
            this.panelScales.Controls.Add(this.label2);
            this.panelScales.Controls.Add(this.panel3);
            this.panelScales.Controls.Add(this.panel1);
            this.panelScales.Controls.Add(this.label3);
            this.panelScales.Controls.Add(this.label14);
            this.panelScales.Controls.Add(this.label6);
            this.panelScales.Controls.Add(this.label7);
            this.panelScales.Controls.Add(this.label1);
            this.panelScales.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panelScales.Enabled")));
            this.panelScales.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panelScales.Location")));
            this.panelScales.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panelScales.Size")));
            this.panelScales.Visible = ((bool)(Socio.AppData.GetObject(resources, "panelScales.Visible")));
            this.panel2.BackColor = System.Drawing.SystemColors.Info;
            this.panel2.Controls.Add(this.panelSN);
            this.panel2.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panel2.Enabled")));
            this.panel2.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panel2.Location")));
            this.panel2.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panel2.Size")));
            this.panel2.Visible = ((bool)(Socio.AppData.GetObject(resources, "panel2.Visible")));
            this.panelSN.BackColor = System.Drawing.SystemColors.HotTrack;
            this.panelSN.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panelSN.Enabled")));
            this.panelSN.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panelSN.Location")));
            this.panelSN.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panelSN.Size")));
            this.panelSN.Visible = ((bool)(Socio.AppData.GetObject(resources, "panelSN.Visible")));
            this.panel4.BackColor = System.Drawing.SystemColors.Info;
            this.panel4.Controls.Add(this.panelJP);
            this.panel4.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panel4.Enabled")));
            this.panel4.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panel4.Location")));
            this.panel4.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panel4.Size")));
            this.panel4.Visible = ((bool)(Socio.AppData.GetObject(resources, "panel4.Visible")));
            this.panelJP.BackColor = System.Drawing.SystemColors.HotTrack;
            this.panelJP.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panelJP.Enabled")));
            this.panelJP.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panelJP.Location")));
            this.panelJP.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panelJP.Size")));
            this.panelJP.Visible = ((bool)(Socio.AppData.GetObject(resources, "panelJP.Visible")));
            this.panel3.BackColor = System.Drawing.SystemColors.Info;
            this.panel3.Controls.Add(this.panelTF);
            this.panel3.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panel3.Enabled")));
            this.panel3.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panel3.Location")));
            this.panel3.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panel3.Size")));
            this.panel3.Visible = ((bool)(Socio.AppData.GetObject(resources, "panel3.Visible")));
            this.panelTF.BackColor = System.Drawing.SystemColors.HotTrack;
            this.panelTF.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panelTF.Enabled")));
            this.panelTF.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panelTF.Location")));
            this.panelTF.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panelTF.Size")));
            this.panelTF.Visible = ((bool)(Socio.AppData.GetObject(resources, "panelTF.Visible")));
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.panelEI);
            this.panel1.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panel1.Enabled")));
            this.panel1.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panel1.Location")));
            this.panel1.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panel1.Size")));
            this.panel1.Visible = ((bool)(Socio.AppData.GetObject(resources, "panel1.Visible")));
            this.panelEI.BackColor = System.Drawing.SystemColors.HotTrack;
            this.panelEI.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panelEI.Enabled")));
            this.panelEI.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panelEI.Location")));
            this.panelEI.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panelEI.Size")));
            this.panelEI.Visible = ((bool)(Socio.AppData.GetObject(resources, "panelEI.Visible")));
            this.tabPageTypes.Controls.Add(this.tbCurType);
            this.tabPageTypes.Controls.Add(this.label12);
            this.tabPageTypes.Controls.Add(this.label4);
            this.tabPageTypes.Controls.Add(this.listTypes);
            this.tabPageTypes.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tabPageTypes.Enabled")));
            this.tabPageTypes.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tabPageTypes.Location")));
            this.tabPageTypes.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tabPageTypes.Size")));
            this.tabPageTypes.Text = Socio.AppData.GetString(resources, "tabPageTypes.Text");
            this.tabPageNotes.Controls.Add(this.tbNotes);
            this.tabPageNotes.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tabPageNotes.Location")));
            this.tabPageNotes.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tabPageNotes.Size")));
            this.tabPageNotes.Text = Socio.AppData.GetString(resources, "tabPageNotes.Text");
            this.tbCurType.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tbCurType.Enabled")));
            this.tbCurType.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "tbCurType.Font")));
            this.tbCurType.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tbCurType.Location")));
            this.tbCurType.MaxLength = ((int)(Socio.AppData.GetObject(resources, "tbCurType.MaxLength")));
            this.tbCurType.Multiline = ((bool)(Socio.AppData.GetObject(resources, "tbCurType.Multiline")));
            this.tbCurType.PasswordChar = ((char)(Socio.AppData.GetObject(resources, "tbCurType.PasswordChar")));
            this.tbCurType.ReadOnly = true;
            this.tbCurType.ScrollBars = ((System.Windows.Forms.ScrollBars)(Socio.AppData.GetObject(resources, "tbCurType.ScrollBars")));
            this.tbCurType.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tbCurType.Size")));
            this.tbCurType.Text = Socio.AppData.GetString(resources, "tbCurType.Text");
            this.tbCurType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "tbCurType.TextAlign")));
            this.tbCurType.Visible = ((bool)(Socio.AppData.GetObject(resources, "tbCurType.Visible")));
            this.tbCurType.WordWrap = ((bool)(Socio.AppData.GetObject(resources, "tbCurType.WordWrap")));
            this.label12.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label12.Enabled")));
            this.label12.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label12.Font")));
            this.label12.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label12.Location")));
            this.label12.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label12.Size")));
            this.label12.Text = Socio.AppData.GetString(resources, "label12.Text");
            this.label12.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label12.TextAlign")));
            this.label12.Visible = ((bool)(Socio.AppData.GetObject(resources, "label12.Visible")));
            this.tabPageRels.Controls.Add(this.label9);
            this.tabPageRels.Controls.Add(this.listRels);
            this.tabPageRels.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tabPageRels.Enabled")));
            this.tabPageRels.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tabPageRels.Location")));
            this.tabPageRels.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tabPageRels.Size")));
            this.tabPageRels.Text = Socio.AppData.GetString(resources, "tabPageRels.Text");
            this.label9.Enabled = ((bool)(Socio.AppData.GetObject(resources, "label9.Enabled")));
            this.label9.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "label9.Font")));
            this.label9.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "label9.Location")));
            this.label9.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "label9.Size")));
            this.label9.Text = Socio.AppData.GetString(resources, "label9.Text");
            this.label9.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "label9.TextAlign")));
            this.label9.Visible = ((bool)(Socio.AppData.GetObject(resources, "label9.Visible")));
            this.listRels.Columns.Add(this.colRelsName);
            this.listRels.Columns.Add(this.colRelsRels);
            this.listRels.Enabled = ((bool)(Socio.AppData.GetObject(resources, "listRels.Enabled")));
            this.listRels.FullRowSelect = true;
            this.listRels.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "listRels.Location")));
            this.listRels.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "listRels.Size")));
            this.listRels.View = System.Windows.Forms.View.Details;
            this.listRels.Visible = ((bool)(Socio.AppData.GetObject(resources, "listRels.Visible")));
            this.listRels.ItemActivate += new System.EventHandler(this.listRels_ItemActivate);
            this.listRels.SelectedIndexChanged += new System.EventHandler(this.listRels_SelectedIndexChanged);
            this.colRelsName.Text = Socio.AppData.GetString(resources, "colRelsName.Text");
            this.colRelsName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "colRelsName.TextAlign")));
            this.colRelsName.Width = ((int)(Socio.AppData.GetObject(resources, "colRelsName.Width")));
            this.colRelsRels.Text = Socio.AppData.GetString(resources, "colRelsRels.Text");
            this.colRelsRels.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "colRelsRels.TextAlign")));
            this.colRelsRels.Width = ((int)(Socio.AppData.GetObject(resources, "colRelsRels.Width")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ClientSize = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "$this.ClientSize")));
            this.Controls.Add(this.tabDetails);
            this.Enabled = ((bool)(Socio.AppData.GetObject(resources, "$this.Enabled")));
            this.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "$this.Font")));
            this.Icon = ((System.Drawing.Icon)(Socio.AppData.GetObject(resources, "$this.Icon")));
            this.Menu = this.mainMenuDD;
            this.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "$this.Location")));
            this.Text = Socio.AppData.GetString(resources, "$this.Text");
            this.Visible = ((bool)(Socio.AppData.GetObject(resources, "$this.Visible")));
            this.Load += new System.EventHandler(this.DetailsDialog_Load);
            this.Activated += new System.EventHandler(this.DetailsDialog_Activated);
            this.Deactivate += new System.EventHandler(this.DetailsDialog_Deactivate);
        }

		/// <summary>
		/// Builds the four image buttons, each from an enabled and a disabled image name taken from
		/// resources, then places them on their tab pages with positions and sizes from resources.
		/// </summary>
		protected void InitializeAdditionalComponents()
		{
			bShowPersonType = new ImageButton(AppData.GetResString("DetailsDialog.bShowPersonType.ResImage"), AppData.GetResString("DetailsDialog.bShowPersonType.ResImageDisabled"));
			bChangeType = new ImageButton(AppData.GetResString("DetailsDialog.bChangeType.ResImage"), AppData.GetResString("DetailsDialog.bChangeType.ResImageDisabled"));
			bShowType = new ImageButton(AppData.GetResString("DetailsDialog.bShowType.ResImage"), AppData.GetResString("DetailsDialog.bShowType.ResImageDisabled"));
			bShowRels = new ImageButton(AppData.GetResString("DetailsDialog.bShowRels.ResImage"), AppData.GetResString("DetailsDialog.bShowRels.ResImageDisabled"));
			
			tabPageSummary.Controls.Add(bShowPersonType);
			tabPageTypes.Controls.Add(bChangeType);
			tabPageTypes.Controls.Add(bShowType);
			tabPageRels.Controls.Add(bShowRels);

			// bShowPersonType
			bShowPersonType.Location = (System.Drawing.Point)AppData.GetResObject("DetailsDialog.bShowPersonType.Location");
			bShowPersonType.Size = (System.Drawing.Size)AppData.GetResObject("DetailsDialog.bShowPersonType.Size");
			bShowPersonType.Click += new System.EventHandler(this.bShowPersonType_Click);

			// bChangeType
			bChangeType.Location = (System.Drawing.Point)AppData.GetResObject("DetailsDialog.bChangeType.Location");
			bChangeType.Size = (System.Drawing.Size)AppData.GetResObject("DetailsDialog.bChangeType.Size");
			bChangeType.Click += new System.EventHandler(this.bChangeType_Click);

			// bShowType
			bShowType.Location = (System.Drawing.Point)AppData.GetResObject("DetailsDialog.bShowType.Location");
			bShowType.Size = (System.Drawing.Size)AppData.GetResObject("DetailsDialog.bShowType.Size");
			bShowType.Click += new System.EventHandler(this.bShowType_Click);

			// bShowRels
			bShowRels.Location = (System.Drawing.Point)AppData.GetResObject("DetailsDialog.bShowRels.Location");
			bShowRels.Size = (System.Drawing.Size)AppData.GetResObject("DetailsDialog.bShowRels.Size");
			bShowRels.Click += new System.EventHandler(this.bShowRels_Click);

            // The soft input panel is turned on only while tbNotes has focus, through the two
            // handlers below.
            inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();

			// tbNotes
			this.tbNotes.GotFocus += new EventHandler(this.tbNotes_GotFocus);
			this.tbNotes.LostFocus += new EventHandler(this.tbNotes_LostFocus);
		}

		private void tbNotes_LostFocus(object sender, System.EventArgs e)
		{
			inputPanel.Enabled = false;
		}

		private void tbNotes_GotFocus(object sender, System.EventArgs e)
		{
			inputPanel.Enabled = true;
		}


		#endregion

		/// <summary>
		/// Does nothing without a person. When test results exist, it draws the scales, ranks all
		/// types by proximity and fills listTypes; otherwise it empties typesList, disables the
		/// Types tab and hides the scales.
		/// </summary>
		protected void fillData()
		{
			if (Person == null)
			{
				return;
			}

			tbPerson.Text = Person.Name;
			tbNotes.Text = Person.Notes;

			if (!Person.TestRes.isNull())
			{
				setScale(panelEI, panel1, Person.TestRes.e, Person.TestRes.i, Person.TestRes.emax, Person.TestRes.imax);
				setScale(panelSN, panel1, Person.TestRes.s, Person.TestRes.n, Person.TestRes.smax, Person.TestRes.nmax);
				setScale(panelTF, panel1, Person.TestRes.t, Person.TestRes.f, Person.TestRes.tmax, Person.TestRes.fmax);
				setScale(panelJP, panel1, Person.TestRes.j, Person.TestRes.p, Person.TestRes.jmax, Person.TestRes.pmax);
				panelScales.Visible = true;

				// Scores all 16 types by casting each index 0 to 15 to SocioType.
				int[] typesRates = new int[16];
				int i;
				for (i = 0; i <= 15; i++)
				{
					typesRates[i] = SocioBase.TypeProximity(Person.TestRes, (SocioType)i);
				}

				typesList.Clear();
				int j, best, rate;
				ProbableType pt;
				// Selection sort by descending rate: each pass picks the highest rate that is not
				// negative and marks it -1 so it is not picked again. Because the comparison is a
				// strict greater-than, ties keep the lower index first, and negative scores are
				// never listed. For example, rates 40, 70, 70, -5 give the order 1, 2, 0, and
				// index 3 is left out.
				for (j = 0; j < typesRates.Length; j++)
				{
					best = -1;
					rate = -1;
					for (i = 0; i < typesRates.Length; i++)
					{
						if (typesRates[i] >= 0 && typesRates[i] > rate)
						{
							best = i;
							rate = typesRates[i];
						}
					}
					if (best == -1)
					{
						// Stops early once every remaining rate is negative, so typesList may hold
						// fewer than 16 entries.
						break;
					}
					pt = new ProbableType();
					pt.type = (SocioType)best;
					pt.rate = typesRates[best];
					typesList.Add(pt);
					typesRates[best] = -1;
				}

				string[] subitems = new string[2];
				listTypes.Items.Clear();
				ListViewItem listItem;
				foreach (ProbableType p in typesList)
				{
					subitems[0] = SocioBase.TypeShort(p.type);
					subitems[1] = string.Format("{0}%", p.rate);
					listItem = new ListViewItem(subitems);
					listTypes.Items.Add(listItem);
				}
				tabPageTypes.Enabled = true;
			}
			else
			{
				typesList.Clear();
				tabPageTypes.Enabled = false;
				panelScales.Visible = false;
			}
			// Runs in both branches, so the type text and the relations list are refreshed even
			// without test results.
			setType();
		}

		private void setScale(Panel panel, Panel parent, int v1, int v2, int v1max, int v2max)
		{
			// If either maximum is zero, draws a 2-pixel marker centred on the parent's middle,
			// which also avoids dividing by zero.
			int half = parent.Width / 2;
			if (v1max == 0 || v2max == 0)
			{
				panel.Left = half - 1;
				panel.Width = 2;
				return;
			}
			// Both sides grow out from the parent's middle. For example, with a parent width of
			// 100 (half = 50), v1 = 3 of 6 and v2 = 2 of 4, Left is 25 and Width is
			// 25 + 25 = 50. Multiplying before dividing keeps integer precision.
			panel.Left = half - half * v1 / v1max;
			panel.Width = half * v1 / v1max + half * v2 / v2max;
		}

		/// <summary>
		/// tbCurType gets the full type name alone, and tbType the same name plus the precision,
		/// for example "… (85%)". The relations list is rebuilt here because each row depends on
		/// Person.Type.
		/// </summary>
		private void setType()
		{
			if (Person == null)
			{
				return;
			}
			tbType.Text = SocioBase.TypeFull(Person.Type);
			tbCurType.Text = tbType.Text;
			tbType.Text += string.Format(" ({0}%)", Person.Precision);
			fillRelationsList();
		}

		private void DetailsDialog_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs on each activation, including when the form regains focus from another window, so
		/// the tabs are rebuilt and selections in both lists are cleared.
		/// </summary>
		private void DetailsDialog_Activated(object sender, System.EventArgs e)
		{
			fillData();
		}

		/// <summary>
		/// Saves the notes into Person, so Person must be set by then. Moving focus to tbPerson
		/// fires the LostFocus handler of tbNotes, which turns the input panel off.
		/// </summary>
		private void DetailsDialog_Deactivate(object sender, System.EventArgs e)
		{
			Person.Notes = tbNotes.Text;
			tbPerson.Focus();
		}

		private void bShowPersonType_Click(object sender, System.EventArgs e)
		{
			// Asks the caller to show the person's current type, then closes the form.
			redirectType = Person.Type;
			redirectToType = true;
			Close();
		}

		private void bChangeType_Click(object sender, System.EventArgs e)
		{
			changeToSelType();
		}

		private void bShowType_Click(object sender, System.EventArgs e)
		{
			showSelType();
		}

		private void bShowRels_Click(object sender, System.EventArgs e)
		{
			showSelRelations();
		}

		private void listTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Both type buttons act on the selected row, so they are enabled only while a row is
			// selected.
			bChangeType.Enabled = (listTypes.SelectedIndices.Count > 0);
			bShowType.Enabled = (listTypes.SelectedIndices.Count > 0);
		}

		private void listTypes_ItemActivate(object sender, System.EventArgs e)
		{
			showSelType();
		}

		private void listRels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bShowRels.Enabled = (listRels.SelectedIndices.Count > 0);
		}

		private void listRels_ItemActivate(object sender, System.EventArgs e)
		{
			showSelRelations();
		}

		/// <summary>
		/// Adds one row per entry of AppData.Persons, in that order, which lets showSelRelations
		/// map row i to AppData.Person(i).
		/// </summary>
		protected void fillRelationsList()
		{
			listRels.Items.Clear();
			string[] subitems = new string[2];
			foreach (PersonItem p in AppData.Persons)
			{
				subitems[0] = p.Name;
				subitems[1] = SocioBase.RelationsName(Person.Type, p.Type);
				listRels.Items.Add(new ListViewItem(subitems));
			}
		}

		/// <summary>
		/// Applies the selected probable type and its rate to the person as type and precision,
		/// then redisplays through setType; the form stays open.
		/// </summary>
		private void changeToSelType()
		{
			if (listTypes.SelectedIndices.Count == 0)
			{
				return;
			}
			int i = listTypes.SelectedIndices[0];
			if (i == -1)
			{
				return;
			}
			ProbableType pt = (ProbableType)typesList[i];
			Person.Type = pt.type;
			Person.Precision = pt.rate;
			setType();
		}

		/// <summary>
		/// Stores the selected probable type for the caller and closes the form.
		/// </summary>
		private void showSelType()
		{
			if (listTypes.SelectedIndices.Count == 0)
			{
				return;
			}
			int i = listTypes.SelectedIndices[0];
			if (i == -1)
			{
				return;
			}
			ProbableType pt = (ProbableType)typesList[i];
			redirectType = pt.type;
			redirectToType = true;
			Close();
		}

		/// <summary>
		/// Computes the relation between this person's type and the type of the person in the
		/// selected row, stores it for the caller and closes the form.
		/// </summary>
		private void showSelRelations()
		{
			if (listRels.SelectedIndices.Count == 0)
			{
				return;
			}
			int i = listRels.SelectedIndices[0];
			if (i == -1)
			{
				return;
			}
			redirectRels = SocioBase.Relations(Person.Type, AppData.Person(i).Type);
			redirectToRels = true;
			Close();
		}

		/// <summary>
		/// One ranked candidate: a type and its proximity rate, which is shown as a percentage.
		/// </summary>
		private class ProbableType
		{
			public SocioType type;
			public int rate;
		}
	}
}
