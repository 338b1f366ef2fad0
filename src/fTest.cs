/*
 * The form runs a two-choice questionnaire. readQuestions loads the question count and each
 * question's text and scale codes from AppData in shuffled order, and fTest_Load then shows
 * question 1. Focusing an answer box records that choice on the current Question and enables Next.
 * Back and Next step through setQuestion, and Next on the last question sets DialogResult to OK.
 * On close, fTest_Closed tallies results only for OK and copies the outcome into the public
 * dialogResult field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Socio
{
	public class fTest : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bNext;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.TextBox qTitle;
		private System.Windows.Forms.TextBox tbAnswer1;
		private System.Windows.Forms.TextBox tbAnswer2;
		private System.Windows.Forms.Label qHeader;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Copied from DialogResult in fTest_Closed, so it still holds the outcome after the form
		/// has closed.
		/// </summary>
		public DialogResult dialogResult = DialogResult.None;

		private string qHeaderString;
		private Question[] questions;
		/// <summary>
		/// One-based position of the displayed question, so every array access uses curQuestion -
		/// 1; it stays 0 until the first setQuestion call.
		/// </summary>
		private int curQuestion;
		private bool quickTest;
		private ResultScale results;
		/// <summary>
		/// Selection state of the displayed question, kept so at most one is true and mirrored into
		/// that Question's answer1Check and answer2Check.
		/// </summary>
		private bool answer1Checked;
		private bool answer2Checked;

		public ResultScale Results
		{
			get{ return results; }
		}

		public fTest(bool bQuickTest)
		{	
			// Starts as Cancel; bNext_Click on the last question is the only place that sets OK.
			this.DialogResult = DialogResult.Cancel;

			this.quickTest = bQuickTest;
			
			// readQuestions uses only fields, the cursor and AppData, so it can run before the
			// controls exist.
			readQuestions();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fTest));
			this.bNext = new System.Windows.Forms.Button();
			this.bBack = new System.Windows.Forms.Button();
			this.qTitle = new System.Windows.Forms.TextBox();
			this.tbAnswer1 = new System.Windows.Forms.TextBox();
			this.tbAnswer2 = new System.Windows.Forms.TextBox();
			this.qHeader = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			// 
			// bNext
			// 
			this.bNext.Enabled = ((bool)(Socio.AppData.GetObject(resources, "bNext.Enabled")));
			this.bNext.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "bNext.Font")));
			this.bNext.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "bNext.Location")));
			this.bNext.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "bNext.Size")));
			this.bNext.Text = Socio.AppData.GetString(resources, "bNext.Text");
			this.bNext.Visible = ((bool)(Socio.AppData.GetObject(resources, "bNext.Visible")));
			this.bNext.Click += new System.EventHandler(this.bNext_Click);
			// 
			// bBack
			// 
			this.bBack.Enabled = ((bool)(Socio.AppData.GetObject(resources, "bBack.Enabled")));
			this.bBack.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "bBack.Font")));
			this.bBack.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "bBack.Location")));
			this.bBack.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "bBack.Size")));
			this.bBack.Text = Socio.AppData.GetString(resources, "bBack.Text");
			this.bBack.Visible = ((bool)(Socio.AppData.GetObject(resources, "bBack.Visible")));
			this.bBack.Click += new System.EventHandler(this.bBack_Click);
			// 
			// qTitle
			// 
			this.qTitle.BackColor = System.Drawing.SystemColors.Info;
			this.qTitle.Enabled = ((bool)(Socio.AppData.GetObject(resources, "qTitle.Enabled")));
			this.qTitle.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "qTitle.Font")));
			this.qTitle.ForeColor = System.Drawing.SystemColors.InfoText;
			this.qTitle.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "qTitle.Location")));
			this.qTitle.MaxLength = ((int)(Socio.AppData.GetObject(resources, "qTitle.MaxLength")));
			this.qTitle.Multiline = ((bool)(Socio.AppData.GetObject(resources, "qTitle.Multiline")));
			this.qTitle.PasswordChar = ((char)(Socio.AppData.GetObject(resources, "qTitle.PasswordChar")));
			this.qTitle.ReadOnly = true;
			this.qTitle.ScrollBars = ((System.Windows.Forms.ScrollBars)(Socio.AppData.GetObject(resources, "qTitle.ScrollBars")));
			this.qTitle.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "qTitle.Size")));
			this.qTitle.Text = Socio.AppData.GetString(resources, "qTitle.Text");
			this.qTitle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "qTitle.TextAlign")));
			this.qTitle.Visible = ((bool)(Socio.AppData.GetObject(resources, "qTitle.Visible")));
			this.qTitle.WordWrap = ((bool)(Socio.AppData.GetObject(resources, "qTitle.WordWrap")));
			// 
			// tbAnswer1
			// 
			this.tbAnswer1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tbAnswer1.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer1.Enabled")));
			this.tbAnswer1.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "tbAnswer1.Font")));
			this.tbAnswer1.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tbAnswer1.Location")));
			this.tbAnswer1.MaxLength = ((int)(Socio.AppData.GetObject(resources, "tbAnswer1.MaxLength")));
			this.tbAnswer1.Multiline = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer1.Multiline")));
			this.tbAnswer1.PasswordChar = ((char)(Socio.AppData.GetObject(resources, "tbAnswer1.PasswordChar")));
			this.tbAnswer1.ReadOnly = true;
			this.tbAnswer1.ScrollBars = ((System.Windows.Forms.ScrollBars)(Socio.AppData.GetObject(resources, "tbAnswer1.ScrollBars")));
			this.tbAnswer1.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tbAnswer1.Size")));
			this.tbAnswer1.Text = Socio.AppData.GetString(resources, "tbAnswer1.Text");
			this.tbAnswer1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "tbAnswer1.TextAlign")));
			this.tbAnswer1.Visible = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer1.Visible")));
			this.tbAnswer1.WordWrap = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer1.WordWrap")));
			this.tbAnswer1.GotFocus += new System.EventHandler(this.tbAnswer1_GotFocus);
			// 
			// tbAnswer2
			// 
			this.tbAnswer2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.tbAnswer2.Enabled = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer2.Enabled")));
			this.tbAnswer2.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "tbAnswer2.Font")));
			this.tbAnswer2.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "tbAnswer2.Location")));
			this.tbAnswer2.MaxLength = ((int)(Socio.AppData.GetObject(resources, "tbAnswer2.MaxLength")));
			this.tbAnswer2.Multiline = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer2.Multiline")));
			this.tbAnswer2.PasswordChar = ((char)(Socio.AppData.GetObject(resources, "tbAnswer2.PasswordChar")));
			this.tbAnswer2.ReadOnly = true;
			this.tbAnswer2.ScrollBars = ((System.Windows.Forms.ScrollBars)(Socio.AppData.GetObject(resources, "tbAnswer2.ScrollBars")));
			this.tbAnswer2.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "tbAnswer2.Size")));
			this.tbAnswer2.Text = Socio.AppData.GetString(resources, "tbAnswer2.Text");
			this.tbAnswer2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Socio.AppData.GetObject(resources, "tbAnswer2.TextAlign")));
			this.tbAnswer2.Visible = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer2.Visible")));
			this.tbAnswer2.WordWrap = ((bool)(Socio.AppData.GetObject(resources, "tbAnswer2.WordWrap")));
			this.tbAnswer2.GotFocus += new System.EventHandler(this.tbAnswer2_GotFocus);
			// 
			// qHeader
			// 
			this.qHeader.Enabled = ((bool)(Socio.AppData.GetObject(resources, "qHeader.Enabled")));
			this.qHeader.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "qHeader.Font")));
			this.qHeader.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.qHeader.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "qHeader.Location")));
			this.qHeader.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "qHeader.Size")));
			this.qHeader.Text = Socio.AppData.GetString(resources, "qHeader.Text");
			this.qHeader.TextAlign = ((System.Drawing.ContentAlignment)(Socio.AppData.GetObject(resources, "qHeader.TextAlign")));
			this.qHeader.Visible = ((bool)(Socio.AppData.GetObject(resources, "qHeader.Visible")));
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Controls.Add(this.tbAnswer1);
			this.panel1.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panel1.Enabled")));
			this.panel1.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panel1.Location")));
			this.panel1.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panel1.Size")));
			this.panel1.Visible = ((bool)(Socio.AppData.GetObject(resources, "panel1.Visible")));
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Black;
			this.panel2.Controls.Add(this.tbAnswer2);
			this.panel2.Enabled = ((bool)(Socio.AppData.GetObject(resources, "panel2.Enabled")));
			this.panel2.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "panel2.Location")));
			this.panel2.Size = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "panel2.Size")));
			this.panel2.Visible = ((bool)(Socio.AppData.GetObject(resources, "panel2.Visible")));
			// 
			// fTest
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ClientSize = ((System.Drawing.Size)(Socio.AppData.GetObject(resources, "$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.qTitle);
			this.Controls.Add(this.bBack);
			this.Controls.Add(this.bNext);
			this.Controls.Add(this.qHeader);
			this.Controls.Add(this.panel2);
			this.Enabled = ((bool)(Socio.AppData.GetObject(resources, "$this.Enabled")));
			this.Font = ((System.Drawing.Font)(Socio.AppData.GetObject(resources, "$this.Font")));
			this.Icon = ((System.Drawing.Icon)(Socio.AppData.GetObject(resources, "$this.Icon")));
			this.Location = ((System.Drawing.Point)(Socio.AppData.GetObject(resources, "$this.Location")));
			this.Text = Socio.AppData.GetString(resources, "$this.Text");
			this.Visible = ((bool)(Socio.AppData.GetObject(resources, "$this.Visible")));
			this.Load += new System.EventHandler(this.fTest_Load);
			this.Closed += new System.EventHandler(this.fTest_Closed);

		}
		#endregion

		void readQuestions()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			this.qHeaderString = AppData.GetResString("fTest.qHeader.Text");

			int numQuestions;
			string qname;

			if (this.quickTest)
			{
				qname = "quickq";
				// The count is stored as text, and Int32.Parse throws if it is not a number.
				numQuestions = Int32.Parse(AppData.GetTextString("numQuickQuestions"));
			}
			else
			{
				qname = "q";
				numQuestions = Int32.Parse(AppData.GetTextString("numFullQuestions"));
			}

			if (numQuestions > 0) this.questions = new Question[numQuestions];

			int[] mixedQuestions = mixQuestions(numQuestions);
			int dest = 0;
			foreach (int src in mixedQuestions)
			{
				this.questions[dest] = new Question();
				// Keys combine the prefix, the one-based source number and a suffix; for a quick
				// test with src 0 they are "quickq1t", "quickq1a1" and so on. dest counts up while
				// src is shuffled, so the display order is random but each question keeps its own
				// texts and scales.
				questions[dest].title		= AppData.GetTextString(String.Format("{0}{1}t", qname, src + 1));
				questions[dest].answer1		= AppData.GetTextString(String.Format("{0}{1}a1", qname, src + 1));
				questions[dest].answer2		= AppData.GetTextString(String.Format("{0}{1}a2", qname, src + 1));
				questions[dest].answer1Scale = AppData.GetTextString(String.Format("{0}{1}s1", qname, src + 1));
				questions[dest].answer2Scale = AppData.GetTextString(String.Format("{0}{1}s2", qname, src + 1));
				dest++;
			}

			results = new ResultScale();

			this.answer1Checked = false;
			this.answer2Checked = false;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Returns 0..num-1 in random order. Each step swaps slot i with a random slot j in [i,
		/// num), because the upper bound of Next is exclusive.
		/// </summary>
		int[] mixQuestions(int num)
		{
			Random r = new Random();

			int[] res = new int[num];
			for (int i = 0; i < num; i++)
			{
				res[i] = i;
			}

			for (int i = 0; i < num; i++)
			{
				int j = r.Next(i, num);
				int t = res[i];
				res[i] = res[j];
				res[j] = t;
			}

			return res;
		}

		private void bNext_Click(object sender, System.EventArgs e)
		{
			// On the last question the button reads Finish, and it accepts the test instead of
			// moving on.
			if(curQuestion == questions.Length)
			{
				this.DialogResult = DialogResult.OK;
				return;
			}
			setQuestion(curQuestion + 1);
		}

		private void bBack_Click(object sender, System.EventArgs e)
		{
			// On question 1 the button reads Cancel. It asks for confirmation with No as the
			// default, and answering No leaves the form where it is.
			if(curQuestion == 1)
			{
				if(DialogResult.Yes == MessageBox.Show(AppData.GetTextString("CancelTestM"), AppData.GetTextString("CancelTestH"), 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) 
				{
					this.DialogResult = DialogResult.Cancel;
					return;
				}
			}
			else
			{
				setQuestion(this.curQuestion - 1);
			}
		}

		/// <summary>
		/// The answer boxes are read-only, so receiving focus is what selects an answer.
		/// </summary>
		private void tbAnswer1_GotFocus(object sender, System.EventArgs e)
		{
			answer1Checked = true;
			answer2Checked = false;
			onChangeChecks();
		}

		private void tbAnswer2_GotFocus(object sender, System.EventArgs e)
		{
			answer1Checked = false;
			answer2Checked = true;
			onChangeChecks();
		}

		private void fTest_Load(object sender, System.EventArgs e)
		{
			// The first question is set before the information box opens, so it is already filled
			// in behind it.
			setQuestion(1);
			MessageBox.Show(AppData.GetTextString("TestInformationM"), AppData.GetTextString("TestInformationH"), 
				MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		private void fTest_Closed(object sender, System.EventArgs e)
		{
			if(this.DialogResult == DialogResult.OK) 
			{
				calculateResults();
			}
			dialogResult = this.DialogResult;
		}

		#region Test Algorithm
		void onChangeChecks()
		{
			// Keeps the two flags exclusive; if both were true, answer 1 wins.
			if(this.answer1Checked) this.answer2Checked = false;
			if(this.answer2Checked) this.answer1Checked = false;

			this.questions[curQuestion - 1].answer1Check  = this.answer1Checked;
			this.questions[curQuestion - 1].answer2Check  = this.answer2Checked;

			// Each panel frames its answer box, black when selected and white otherwise.
			this.panel1.BackColor = (this.answer1Checked) ? Color.Black : Color.White;
			this.panel2.BackColor = (this.answer2Checked) ? Color.Black : Color.White;

			bNext.Enabled = questions[curQuestion - 1].answer1Check || 
				questions[curQuestion - 1].answer2Check;
		}

		void setQuestion(int num)
		{	
			// Numbers outside 1..Length are ignored and leave the current question unchanged.
			if(num < 1 || num > questions.Length) return;
			this.curQuestion = num;
			updateQuestion();
		}

		void updateQuestion()
		{
			// Moving focus to the title means a click on either answer box of the new question
			// raises GotFocus.
			this.qTitle.Focus();
			// qHeaderString takes {0} as the current number and {1} as the total, e.g. 3 and 20.
			this.qHeader.Text = String.Format(this.qHeaderString, this.curQuestion, this.questions.Length);
			bNext.Enabled			   = this.questions[curQuestion - 1].answer1Check ||
				this.questions[curQuestion - 1].answer2Check;

			if(curQuestion == 1) 
			{
				bBack.Text = AppData.GetResString("fTest.bCancel.Text");
			}
			else 
			{
				bBack.Text = AppData.GetResString("fTest.bBack.Text");
			}

			if(curQuestion == questions.Length)
			{
				bNext.Text = AppData.GetResString("fTest.bFinish.Text");
			}
			else 
			{
				bNext.Text = AppData.GetResString("fTest.bNext.Text");
			}

			qTitle.Text				  = this.questions[curQuestion - 1].title;
			this.tbAnswer1.Text       = this.questions[curQuestion - 1].answer1;
			this.answer1Checked		  = this.questions[curQuestion - 1].answer1Check;
			this.panel1.BackColor = (this.answer1Checked) ? Color.Black : Color.White;

			this.tbAnswer2.Text       = this.questions[curQuestion - 1].answer2;
			this.answer2Checked		  = this.questions[curQuestion - 1].answer2Check;
			this.panel2.BackColor = (this.answer2Checked) ? Color.Black : Color.White;
		}

		void calculateResults()
		{
			// The max counters receive both answers' scales, while the plain counters receive only
			// the chosen answer's scale.
			results.reset();

			foreach(Question q in questions)
			{
				addQuestionRange(q, 1);
				addQuestionRange(q, 2);
				addQuestionValue(q);
			}
		}

		void addQuestionRange(Question q, int numAnswer)
		{
			string boxAnswer;

			if(numAnswer == 1) 
			{
				boxAnswer = q.answer1Scale;
			}
			else 
			{
				boxAnswer = q.answer2Scale;
			}

			// The scale text is "letter" or "letter,weight". For example, "e,2" adds 2 to emax and
			// "t" adds 1 to tmax, and letters outside the switch add nothing.
			string[] values = boxAnswer.Split(',');
			int difference;

			if(values.Length > 1)
			{
				difference = Int32.Parse(values[1]);
			}
			else
			{
				difference = 1;
			}

			switch(values[0])
			{
				case "e": results.emax += difference; break;
				case "i": results.imax += difference; break;
				case "s": results.smax += difference; break;
				case "n": results.nmax += difference; break;
				case "t": results.tmax += difference; break;
				case "f": results.fmax += difference; break;
				case "j": results.jmax += difference; break;
				case "p": results.pmax += difference; break;
			}
		}

		void addQuestionValue(Question q)
		{
			// Stays empty if neither answer is checked; Split then gives one empty string, which
			// matches no case.
			string boxAnswer = "";

			if(q.answer1Check)  
			{
				boxAnswer = q.answer1Scale;
			}
			else 
			if(q.answer2Check) 
			{
				boxAnswer = q.answer2Scale;
			}

			string[] values = boxAnswer.Split(',');
			int difference;

			if(values.Length > 1)
			{
				difference = Int32.Parse(values[1]);
			}
			else
			{
				difference = 1;
			}

			switch(values[0])
			{
				case "e": results.e += difference; break;
				case "i": results.i += difference; break;
				case "s": results.s += difference; break;
				case "n": results.n += difference; break;
				case "t": results.t += difference; break;
				case "f": results.f += difference; break;
				case "j": results.j += difference; break;
				case "p": results.p += difference; break;
			}
		}
		#endregion

	}
}
