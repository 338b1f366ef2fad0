/*
 * A modal dialog that asks for a new person's name and category and whether to run the quick test.
 * The category combo is filled from the stored persons and copies a chosen category into the text
 * box, which the user can still edit. When the dialog closes with OK, the three values are copied
 * into the read-only properties, and closing with OK is refused while the name is empty. The
 * on-screen input panel is switched on while either text box has focus.
 */
namespace Socio
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Microsoft.WindowsCE.Forms;

	/// <summary>
	/// Dialog for entering a new person before a test.
	/// </summary>
	public class TestNewPerson : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.MainMenu mainMenuNP;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.ComboBox cbCategory;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbCategory;
		private System.Windows.Forms.CheckBox cbQuickTest;
        
        /// <summary>
        /// Set in the Closed handler to the final DialogResult.
        /// </summary>
        public	System.Windows.Forms.DialogResult	dialogResult;
		private string		personName;
		private string		personCategory;
		private bool		quickTest;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

		public string PersonName
		{
			get { return personName; }
		}

		public string PersonCategory
		{
			get { return personCategory; }
		}

		public bool QuickTest
		{
			get { return quickTest; }
		}
		
		public TestNewPerson()
		{
			// Defaults to Cancel, so a close that no button sets returns Cancel.
			DialogResult = DialogResult.Cancel;
			// Required for Win Form Designer support
			InitializeComponent();
			inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();

			// The suffix is appended after InitializeComponent, because that method sets
			// cbQuickTest.Text from the resources and would overwrite it.
			cbQuickTest.Text += AppData.GetTextString("numQuickQuestionsString");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// inputPanel is created in the constructor rather than by the designer, so it is
			// disposed here by hand.
			if( disposing )
				inputPanel.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
   System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TestNewPerson)); 
			this.label1 = new System.Windows.Forms.Label();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.mainMenuNP = new System.Windows.Forms.MainMenu();
			this.tbName = new System.Windows.Forms.TextBox();
			this.cbCategory = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbCategory = new System.Windows.Forms.TextBox();
			this.cbQuickTest = new System.Windows.Forms.CheckBox();
			// 
			// label1
			// 
			this.label1.Enabled = ((System.Boolean)(AppData.GetObject(resources, "label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "label1.Font")));
			this.label1.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "label1.Location")));
			this.label1.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "label1.Size")));
			this.label1.Text = AppData.GetString(resources, "label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(AppData.GetObject(resources, "label1.TextAlign")));
			this.label1.Visible = ((System.Boolean)(AppData.GetObject(resources, "label1.Visible")));
			// 
			// bOk
			// 
			this.bOk.Enabled = ((System.Boolean)(AppData.GetObject(resources, "bOk.Enabled")));
			this.bOk.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "bOk.Font")));
			this.bOk.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "bOk.Location")));
			this.bOk.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "bOk.Size")));
			this.bOk.Text = AppData.GetString(resources, "bOk.Text");
			this.bOk.Visible = ((System.Boolean)(AppData.GetObject(resources, "bOk.Visible")));
			this.bOk.Click += new System.EventHandler(this.bOk_Click);
			// 
			// bCancel
			// 
			this.bCancel.Enabled = ((System.Boolean)(AppData.GetObject(resources, "bCancel.Enabled")));
			this.bCancel.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "bCancel.Font")));
			this.bCancel.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "bCancel.Location")));
			this.bCancel.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "bCancel.Size")));
			this.bCancel.Text = AppData.GetString(resources, "bCancel.Text");
			this.bCancel.Visible = ((System.Boolean)(AppData.GetObject(resources, "bCancel.Visible")));
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// tbName
			// 
			this.tbName.Enabled = ((System.Boolean)(AppData.GetObject(resources, "tbName.Enabled")));
			this.tbName.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "tbName.Font")));
			this.tbName.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "tbName.Location")));
			this.tbName.MaxLength = ((System.Int32)(AppData.GetObject(resources, "tbName.MaxLength")));
			this.tbName.Multiline = ((System.Boolean)(AppData.GetObject(resources, "tbName.Multiline")));
			this.tbName.PasswordChar = ((System.Char)(AppData.GetObject(resources, "tbName.PasswordChar")));
			this.tbName.ScrollBars = (System.Windows.Forms.ScrollBars)AppData.GetObject(resources, "tbName.ScrollBars");
			this.tbName.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "tbName.Size")));
			this.tbName.Text = AppData.GetString(resources, "tbName.Text");
			this.tbName.TextAlign = (System.Windows.Forms.HorizontalAlignment)AppData.GetObject(resources, "tbName.TextAlign");
			this.tbName.Visible = ((System.Boolean)(AppData.GetObject(resources, "tbName.Visible")));
			this.tbName.WordWrap = ((System.Boolean)(AppData.GetObject(resources, "tbName.WordWrap")));
			this.tbName.LostFocus += new System.EventHandler(this.tbName_LostFocus);
			this.tbName.GotFocus += new System.EventHandler(this.tbName_GotFocus);
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			// 
			// cbCategory
			// 
			this.cbCategory.Enabled = ((System.Boolean)(AppData.GetObject(resources, "cbCategory.Enabled")));
			this.cbCategory.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "cbCategory.Font")));
			this.cbCategory.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "cbCategory.Location")));
			this.cbCategory.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "cbCategory.Size")));
			this.cbCategory.Text = AppData.GetString(resources, "cbCategory.Text");
			this.cbCategory.Visible = ((System.Boolean)(AppData.GetObject(resources, "cbCategory.Visible")));
			this.cbCategory.SelectedIndexChanged += new System.EventHandler(this.cbCategory_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Enabled = ((System.Boolean)(AppData.GetObject(resources, "label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "label4.Font")));
			this.label4.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "label4.Location")));
			this.label4.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "label4.Size")));
			this.label4.Text = AppData.GetString(resources, "label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(AppData.GetObject(resources, "label4.TextAlign")));
			this.label4.Visible = ((System.Boolean)(AppData.GetObject(resources, "label4.Visible")));
			// 
			// tbCategory
			// 
			this.tbCategory.Enabled = ((System.Boolean)(AppData.GetObject(resources, "tbCategory.Enabled")));
			this.tbCategory.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "tbCategory.Font")));
			this.tbCategory.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "tbCategory.Location")));
			this.tbCategory.MaxLength = ((System.Int32)(AppData.GetObject(resources, "tbCategory.MaxLength")));
			this.tbCategory.Multiline = ((System.Boolean)(AppData.GetObject(resources, "tbCategory.Multiline")));
			this.tbCategory.PasswordChar = ((System.Char)(AppData.GetObject(resources, "tbCategory.PasswordChar")));
			this.tbCategory.ScrollBars = (System.Windows.Forms.ScrollBars)AppData.GetObject(resources, "tbCategory.ScrollBars");
			this.tbCategory.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "tbCategory.Size")));
			this.tbCategory.Text = AppData.GetString(resources, "tbCategory.Text");
			this.tbCategory.TextAlign = (System.Windows.Forms.HorizontalAlignment)AppData.GetObject(resources, "tbCategory.TextAlign");
			this.tbCategory.Visible = ((System.Boolean)(AppData.GetObject(resources, "tbCategory.Visible")));
			this.tbCategory.WordWrap = ((System.Boolean)(AppData.GetObject(resources, "tbCategory.WordWrap")));
			this.tbCategory.LostFocus += new System.EventHandler(this.tbCategory_LostFocus);
			this.tbCategory.GotFocus += new System.EventHandler(this.tbCategory_GotFocus);
			// 
			// cbQuickTest
			// 
			this.cbQuickTest.Enabled = ((System.Boolean)(AppData.GetObject(resources, "cbQuickTest.Enabled")));
			this.cbQuickTest.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "cbQuickTest.Font")));
			this.cbQuickTest.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "cbQuickTest.Location")));
			this.cbQuickTest.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "cbQuickTest.Size")));
			this.cbQuickTest.Text = AppData.GetString(resources, "cbQuickTest.Text");
			this.cbQuickTest.Visible = ((System.Boolean)(AppData.GetObject(resources, "cbQuickTest.Visible")));
			this.cbQuickTest.CheckStateChanged += new System.EventHandler(this.cbQuickTest_CheckStateChanged);
			// 
			// TestNewPerson
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = (System.Drawing.Size)AppData.GetObject(resources, "$this.ClientSize");
			this.ControlBox = false;
			this.Controls.Add(this.cbQuickTest);
			this.Controls.Add(this.cbCategory);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.tbCategory);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.label1);
			this.Enabled = ((System.Boolean)(AppData.GetObject(resources, "$this.Enabled")));
			this.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "$this.Font")));
			this.Icon = ((System.Drawing.Icon)(AppData.GetObject(resources, "$this.Icon")));
			this.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "$this.Location")));
			this.Menu = mainMenuNP;
			this.Text = AppData.GetString(resources, "$this.Text");
			this.Visible = ((System.Boolean)(AppData.GetObject(resources, "$this.Visible")));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TestNewPerson_Closing);
			this.Load += new System.EventHandler(this.TestNewPerson_Load);
			this.Closed += new System.EventHandler(this.TestNewPerson_Closed);
		}
		#endregion

		private void bOk_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void tbName_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps OK disabled while the name is empty; the Closing handler checks the same rule
			// again.
			bOk.Enabled = (tbName.Text.Length > 0);
		}

		private void TestNewPerson_Closed(object sender, System.EventArgs e)
		{
			if(DialogResult == DialogResult.OK)
			{
				// Values are copied only on OK, so after Cancel the properties stay null.
				personName = tbName.Text;
				personCategory = tbCategory.Text;
				quickTest = cbQuickTest.Checked;
			}
			dialogResult = DialogResult;
		}

		private void TestNewPerson_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(DialogResult == DialogResult.OK && tbName.Text.Length == 0)
			{
				// Cancelling the close keeps the dialog open when OK is chosen with an empty name.
				e.Cancel = true;
			}
		}

		private void TestNewPerson_Load(object sender, System.EventArgs e)
		{
			AppData.fillCategoriesCombo(cbCategory);
			// Index 0 is the all-categories entry, and selecting it runs
			// cbCategory_SelectedIndexChanged, which clears tbCategory.
			cbCategory.SelectedIndex = 0;
			bOk.Enabled = (tbName.Text.Length > 0);
			tbName.Focus();
		}

		private void tbName_GotFocus(object sender, System.EventArgs e)
		{
			inputPanel.Enabled = true;
		}

		private void tbName_LostFocus(object sender, System.EventArgs e)
		{
			inputPanel.Enabled = false;
		}

		private void tbCategory_GotFocus(object sender, System.EventArgs e)
		{
			inputPanel.Enabled = true;
		}

		private void tbCategory_LostFocus(object sender, System.EventArgs e)
		{
			inputPanel.Enabled = false;
		}

		private void cbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the all-categories entry rather than a real category, so it clears the
			// text instead of copying it.
			if(cbCategory.SelectedIndex > 0)
				tbCategory.Text = cbCategory.Text;
			else
				tbCategory.Text = "";
		}

		private void cbQuickTest_CheckStateChanged(object sender, System.EventArgs e)
		{
			if(cbQuickTest.Checked)
			{
				// The warning appears each time the box is checked, not when it is cleared.
				MessageBox.Show(AppData.GetTextString("QuickTestWarningM"), AppData.GetTextString("QuickTestWarningH"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}
	}//public class TestNewPerson : System.Windows.Forms.Form
}//namespace Socio
