/*
 * A dialog that creates or edits a person with a name, category, type and probability value. When
 * given an existing PersonItem, Load fills the fields from it; otherwise the first type and first
 * category are selected. OK is enabled only while the name is non-empty, and Closing also rejects
 * an OK close with an empty name. On Closed with an OK result, a new PersonItem is built from the
 * fields into Person, and the result is copied to dialogResult. The input panel is enabled while
 * either text box has focus.
 */
namespace Socio
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;
    using Microsoft.WindowsCE.Forms;
	/// <summary>
	/// Summary description for PersonEdit.
	/// </summary>
	public class PersonEdit : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.MainMenu mainMenuPE;
        private System.Windows.Forms.NumericUpDown numProbability;
        private System.Windows.Forms.TextBox tbName;
        private InputPanel inputPanel;

        /// <summary>
        /// Copy of DialogResult taken in the Closed handler, for callers that read the result
        /// afterwards.
        /// </summary>
        public DialogResult dialogResult;
		/// <summary>
		/// Stays null unless the dialog closes with OK; the passed-in person is never modified.
		/// </summary>
		public PersonItem Person;
        private TextBox tbCategory;
        private ComboBox cbCategory;
        private PersonItem oldPerson;
		public PersonEdit()
		{
			// Cancel is the default, so any close that does not go through OK counts as cancelled.
			DialogResult=DialogResult.Cancel;
			InitializeComponent();
            InitializeAdditionalComponents();
            
		}
		public PersonEdit(PersonItem person)
		{
            DialogResult = DialogResult.Cancel;
            oldPerson = person;
            InitializeComponent();
            InitializeAdditionalComponents();

		}
        #region Disposed Windows Form
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // inputPanel is created in InitializeAdditionalComponents, so every constructor must
            // call it before the form can be disposed.
            if (disposing)
                inputPanel.Dispose();
            base.Dispose(disposing);
        }
        #endregion Disposed Windows Form
        #region Windows Form Designer Generated Code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor.
        /// The Forms designer might need it.
        /// </summary>
        private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PersonEdit));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbType = new System.Windows.Forms.ComboBox();
			this.bCancel = new System.Windows.Forms.Button();
			this.bOk = new System.Windows.Forms.Button();
			this.mainMenuPE = new System.Windows.Forms.MainMenu();
			this.label3 = new System.Windows.Forms.Label();
			this.numProbability = new System.Windows.Forms.NumericUpDown();
			this.tbName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbCategory = new System.Windows.Forms.TextBox();
			this.cbCategory = new System.Windows.Forms.ComboBox();
			// 
			// label1
			// 
			this.label1.Enabled = ((bool)(AppData.GetObject(resources, "label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "label1.Font")));
			this.label1.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "label1.Location")));
			this.label1.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "label1.Size")));
			this.label1.Text = AppData.GetString(resources, "label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(AppData.GetObject(resources, "label1.TextAlign")));
			this.label1.Visible = ((bool)(AppData.GetObject(resources, "label1.Visible")));
			// 
			// label2
			// 
			this.label2.Enabled = ((bool)(AppData.GetObject(resources, "label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "label2.Font")));
			this.label2.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "label2.Location")));
			this.label2.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "label2.Size")));
			this.label2.Text = AppData.GetString(resources, "label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(AppData.GetObject(resources, "label2.TextAlign")));
			this.label2.Visible = ((bool)(AppData.GetObject(resources, "label2.Visible")));
			// 
			// cbType
			// 
			this.cbType.Enabled = ((bool)(AppData.GetObject(resources, "cbType.Enabled")));
			this.cbType.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "cbType.Font")));
			this.cbType.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "cbType.Location")));
			this.cbType.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "cbType.Size")));
			this.cbType.Text = AppData.GetString(resources, "cbType.Text");
			this.cbType.Visible = ((bool)(AppData.GetObject(resources, "cbType.Visible")));
			// 
			// bCancel
			// 
			this.bCancel.Enabled = ((bool)(AppData.GetObject(resources, "bCancel.Enabled")));
			this.bCancel.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "bCancel.Font")));
			this.bCancel.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "bCancel.Location")));
			this.bCancel.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "bCancel.Size")));
			this.bCancel.Text = AppData.GetString(resources, "bCancel.Text");
			this.bCancel.Visible = ((bool)(AppData.GetObject(resources, "bCancel.Visible")));
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bOk
			// 
			this.bOk.Enabled = ((bool)(AppData.GetObject(resources, "bOk.Enabled")));
			this.bOk.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "bOk.Font")));
			this.bOk.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "bOk.Location")));
			this.bOk.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "bOk.Size")));
			this.bOk.Text = AppData.GetString(resources, "bOk.Text");
			this.bOk.Visible = ((bool)(AppData.GetObject(resources, "bOk.Visible")));
			this.bOk.Click += new System.EventHandler(this.bOk_Click);
			// 
			// label3
			// 
			this.label3.Enabled = ((bool)(AppData.GetObject(resources, "label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "label3.Font")));
			this.label3.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "label3.Location")));
			this.label3.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "label3.Size")));
			this.label3.Text = AppData.GetString(resources, "label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(AppData.GetObject(resources, "label3.TextAlign")));
			this.label3.Visible = ((bool)(AppData.GetObject(resources, "label3.Visible")));
			// 
			// numProbability
			// 
			this.numProbability.Enabled = ((bool)(AppData.GetObject(resources, "numProbability.Enabled")));
			this.numProbability.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "numProbability.Location")));
			this.numProbability.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "numProbability.Size")));
			this.numProbability.Value = new System.Decimal(new int[] {
																		 100,
																		 0,
																		 0,
																		 0});
			this.numProbability.Visible = ((bool)(AppData.GetObject(resources, "numProbability.Visible")));
			// 
			// tbName
			// 
			this.tbName.Enabled = ((bool)(AppData.GetObject(resources, "tbName.Enabled")));
			this.tbName.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "tbName.Font")));
			this.tbName.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "tbName.Location")));
			this.tbName.MaxLength = ((int)(AppData.GetObject(resources, "tbName.MaxLength")));
			this.tbName.Multiline = ((bool)(AppData.GetObject(resources, "tbName.Multiline")));
			this.tbName.PasswordChar = ((char)(AppData.GetObject(resources, "tbName.PasswordChar")));
			this.tbName.ScrollBars = ((System.Windows.Forms.ScrollBars)(AppData.GetObject(resources, "tbName.ScrollBars")));
			this.tbName.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "tbName.Size")));
			this.tbName.Text = AppData.GetString(resources, "tbName.Text");
			this.tbName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(AppData.GetObject(resources, "tbName.TextAlign")));
			this.tbName.Visible = ((bool)(AppData.GetObject(resources, "tbName.Visible")));
			this.tbName.WordWrap = ((bool)(AppData.GetObject(resources, "tbName.WordWrap")));
			this.tbName.LostFocus += new System.EventHandler(this.tbName_LostFocus);
			this.tbName.GotFocus += new System.EventHandler(this.tbName_GotFocus);
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			// 
			// label4
			// 
			this.label4.Enabled = ((bool)(AppData.GetObject(resources, "label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "label4.Font")));
			this.label4.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "label4.Location")));
			this.label4.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "label4.Size")));
			this.label4.Text = AppData.GetString(resources, "label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(AppData.GetObject(resources, "label4.TextAlign")));
			this.label4.Visible = ((bool)(AppData.GetObject(resources, "label4.Visible")));
			// 
			// tbCategory
			// 
			this.tbCategory.Enabled = ((bool)(AppData.GetObject(resources, "tbCategory.Enabled")));
			this.tbCategory.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "tbCategory.Font")));
			this.tbCategory.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "tbCategory.Location")));
			this.tbCategory.MaxLength = ((int)(AppData.GetObject(resources, "tbCategory.MaxLength")));
			this.tbCategory.Multiline = ((bool)(AppData.GetObject(resources, "tbCategory.Multiline")));
			this.tbCategory.PasswordChar = ((char)(AppData.GetObject(resources, "tbCategory.PasswordChar")));
			this.tbCategory.ScrollBars = ((System.Windows.Forms.ScrollBars)(AppData.GetObject(resources, "tbCategory.ScrollBars")));
			this.tbCategory.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "tbCategory.Size")));
			this.tbCategory.Text = AppData.GetString(resources, "tbCategory.Text");
			this.tbCategory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(AppData.GetObject(resources, "tbCategory.TextAlign")));
			this.tbCategory.Visible = ((bool)(AppData.GetObject(resources, "tbCategory.Visible")));
			this.tbCategory.WordWrap = ((bool)(AppData.GetObject(resources, "tbCategory.WordWrap")));
			this.tbCategory.LostFocus += new System.EventHandler(this.tbCategory_LostFocus);
			this.tbCategory.GotFocus += new System.EventHandler(this.tbCategory_GotFocus);
			// 
			// cbCategory
			// 
			this.cbCategory.Enabled = ((bool)(AppData.GetObject(resources, "cbCategory.Enabled")));
			this.cbCategory.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "cbCategory.Font")));
			this.cbCategory.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "cbCategory.Location")));
			this.cbCategory.Size = ((System.Drawing.Size)(AppData.GetObject(resources, "cbCategory.Size")));
			this.cbCategory.Text = AppData.GetString(resources, "cbCategory.Text");
			this.cbCategory.Visible = ((bool)(AppData.GetObject(resources, "cbCategory.Visible")));
			this.cbCategory.SelectedIndexChanged += new System.EventHandler(this.cbCategory_SelectedIndexChanged);
			// 
			// PersonEdit
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ClientSize = ((System.Drawing.Size)(AppData.GetObject(resources, "$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.cbCategory);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.numProbability);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.cbType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.tbCategory);
			this.Enabled = ((bool)(AppData.GetObject(resources, "$this.Enabled")));
			this.Font = ((System.Drawing.Font)(AppData.GetObject(resources, "$this.Font")));
			this.Icon = ((System.Drawing.Icon)(AppData.GetObject(resources, "$this.Icon")));
			this.Location = ((System.Drawing.Point)(AppData.GetObject(resources, "$this.Location")));
			this.Menu = this.mainMenuPE;
			this.Text = AppData.GetString(resources, "$this.Text");
			this.Visible = ((bool)(AppData.GetObject(resources, "$this.Visible")));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PersonEdit_Closing);
			this.Load += new System.EventHandler(this.PersonEdit_Load);
			this.Closed += new System.EventHandler(this.PersonEdit_Closed);

		}
        private void InitializeAdditionalComponents()
        {
            inputPanel = new InputPanel();
        }
		#endregion

		private void tbName_TextChanged(object sender, System.EventArgs e)
		{
			bOk.Enabled=(tbName.Text.Length>0);
		}

		private void PersonEdit_Closed(object sender, System.EventArgs e)
		{
			if(DialogResult==DialogResult.OK)
			{
				// A new item is built rather than updating oldPerson, so the caller decides what
				// replaces what.
				Person=new PersonItem();
				Person.Name=tbName.Text;
                // The category comes from the text box, not the combo, so a category typed by hand
                // is kept.
                Person.Category = tbCategory.Text;
				// The cast assumes the order of cbType's items matches the SocioType values, the
				// same mapping Load uses in reverse.
				Person.Type=(SocioType)cbType.SelectedIndex;
				Person.Date=DateTime.Now;

				// The decimal value is truncated to an int.
				Person.Precision=(int)numProbability.Value;
			}
            dialogResult = DialogResult;
		}

		private void PersonEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(DialogResult==DialogResult.OK)
			{
				if(tbName.Text.Length==0)
				{
					// Cancelling keeps the dialog open.
					e.Cancel=true;
				}
			}
		}

		private void bOk_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.OK;
		}

        private void PersonEdit_Load(object sender, System.EventArgs e)
		{
            AppData.fillCategoriesCombo(cbCategory);
            SocioBase.fillTypesCombo(cbType);

            if (oldPerson != null)
            {
                tbName.Text = oldPerson.Name;
                tbName.SelectAll();
                // tbCategory is not set here; it gets its text only through
                // cbCategory_SelectedIndexChanged when the selection changes.
                AppData.selectComboString(cbCategory, oldPerson.Category,true);
                cbType.SelectedIndex = (int)oldPerson.Type;
                numProbability.Value = oldPerson.Precision;
            }
            else
            {
                cbType.SelectedIndex = 0;
                // Index 0 is treated by the combo handler as no category, which leaves tbCategory
                // empty.
                cbCategory.SelectedIndex = 0;
            }
			tbName.Focus();
			// For a new person the name is empty, so OK starts disabled.
			bOk.Enabled=(tbName.Text.Length>0);
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
		}

		private void tbName_GotFocus(object sender,EventArgs e)
		{
			this.inputPanel.Enabled=true;
		}

		private void tbName_LostFocus(object sender,EventArgs e)
		{
			this.inputPanel.Enabled=false;
		}

        private void cbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any entry after the first copies its text into tbCategory; selecting index 0 clears
            // it.
            if(cbCategory.SelectedIndex>0)
            {
                tbCategory.Text=cbCategory.Text;
            }
            else
            {
                tbCategory.Text="";
            }
        }

        private void tbCategory_GotFocus(object sender, System.EventArgs e)
        {
            this.inputPanel.Enabled = true;        
        }

        private void tbCategory_LostFocus(object sender, System.EventArgs e)
        {
            this.inputPanel.Enabled = false;
        }
	}
}
