/*
 * Tests the personality test. TakeTest drives the whole flow: from the New Test button through the
 * person dialog, the message boxes, every question of fTest and the results, ending with the one
 * person left in AppData. The other tests build an fTest directly and call setQuestion and
 * calculateResults by reflection. AnswerAll answers each question on the first answer when that
 * answer's scale starts with one of the given letters, and on the second answer otherwise.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Socio.Tests
{
	public class TestTests
	{
		/// <summary>
		/// Answers every question of a running fTest with the answer on one of these poles, then
		/// presses Finish.
		/// </summary>
		static Action<Form> AnswerAll(string poles)
		{
			return f =>
			{
				Question[] questions = Ui.Get<Question[]>(f, "questions");
				// curQuestion counts from 1, so question n is questions[n - 1]. Next stays off
				// until an answer gets focus.
				for (int n = 1; n <= questions.Length; n++)
				{
					Assert.Equal(n, Ui.Get<int>(f, "curQuestion"));
					Assert.False(Ui.Get<Button>(f, "bNext").Enabled);
					Question q = questions[n - 1];
					// Giving an answer box focus chooses that answer.
					Ui.Call(f, poles.Contains(q.answer1Scale[0]) ? "tbAnswer1_GotFocus" : "tbAnswer2_GotFocus", null, EventArgs.Empty);
					// Only the last question's button carries the finishing text.
					Assert.Equal(n == questions.Length ? "Готово" : "Далее >", Ui.Get<Button>(f, "bNext").Text);
					Ui.Click(f, "bNext");
				}
			};
		}

		static PersonItem TakeTest(bool quick, string poles)
		{
			MainForm form = Ui.Start(Ui.Person("Иван", SocioType.SEI));
			Ui.Expect("TestNewPerson", f =>
			{
				Ui.Get<TextBox>(f, "tbName").Text = "Иван";
				Ui.Get<TextBox>(f, "tbCategory").Text = "друзья";
				if (quick)
				{
					Assert.Equal("Быстрый тест (4 вопроса)", Ui.Get<CheckBox>(f, "cbQuickTest").Text);
					Ui.Click(f, "cbQuickTest");
				}
				Ui.Click(f, "bOk");
			});
			// The quick test adds one warning box, whose title then sits in Seen[1]. A full test's
			// Seen[1] is instead the replace question for the existing person of the same name.
			if (quick)
				Ui.Answer("OK");
			Ui.Answer("OK");
			Ui.Answer("OK");
			Ui.Expect("fTest", AnswerAll(poles));
			Ui.Answer("OK");
			Ui.Expect("DetailsDialog", f => f.Close());
			Ui.Run(() => Ui.Click(form, "bPeopleNewTest"));
			Assert.Equal(quick ? "Быстрый тест" : "Замена", Ui.Seen[1]);
			// The results box is the last dialog but one, just before DetailsDialog.
			Assert.Equal("Результаты теста", Ui.Seen[Ui.Seen.Count - 2]);
			form.Close();
			form.Dispose();
			Assert.Equal(1, AppData.PersonsCount);
			return AppData.Person(0);
		}

		[Fact]
		public void AFullTestReplacesThePersonWithTheTypeOfTheAnswers()
		{
			PersonItem p = TakeTest(false, "ensp");
			Assert.Equal(new object[] { "Иван", "друзья", SocioType.SEE, 100 }, new object[] { p.Name, p.Category, p.Type, p.Precision });
			// Each chosen pole reaches its maximum (3 for e, 2 for the others), so SEE scores 250
			// × 4 / 10 = 100.
			Assert.Equal(new[] { 3, 0, 2, 0, 0, 2, 0, 2 }, new[] { p.TestRes.e, p.TestRes.i, p.TestRes.s, p.TestRes.n, p.TestRes.t, p.TestRes.f, p.TestRes.j, p.TestRes.p });
		}

		[Fact]
		public void AQuickTestAsksItsOwnQuestionsAfterTheWarning()
		{
			PersonItem p = TakeTest(true, "intj");
			Assert.Equal(SocioType.LII, p.Type);
			Assert.Equal(100, p.Precision);
			// The quick test has fewer questions, so its maxima shrink to 2 for i and 1 for j.
			Assert.Equal(2, p.TestRes.imax);
			Assert.Equal(1, p.TestRes.jmax);
		}

		static fTest Started()
		{
			Ui.Fresh();
			// setQuestion(1) puts the unshown form on its first question, as a running test would
			// be.
			fTest f = new fTest(false);
			Ui.Call(f, "setQuestion", 1);
			return f;
		}

		[Fact]
		public void BackKeepsTheAnswerOfTheQuestionLeft()
		{
			fTest f = Started();
			// Choosing the second answer is what enables Next.
			Ui.Call(f, "tbAnswer2_GotFocus", null, EventArgs.Empty);
			Ui.Click(f, "bNext");
			Assert.Equal(2, Ui.Get<int>(f, "curQuestion"));
			Assert.False(Ui.Get<Button>(f, "bNext").Enabled);
			// Going back restores the kept answer. panel2 is marked black and panel1 white, Next
			// is on, and on question 1 Back reads Отмена.
			Ui.Click(f, "bBack");
			Assert.Equal(1, Ui.Get<int>(f, "curQuestion"));
			Assert.True(Ui.Get<Button>(f, "bNext").Enabled);
			Assert.Equal(System.Drawing.Color.Black, Ui.Get<Panel>(f, "panel2").BackColor);
			Assert.Equal(System.Drawing.Color.White, Ui.Get<Panel>(f, "panel1").BackColor);
			Assert.Equal("Отмена", Ui.Get<Button>(f, "bBack").Text);
		}

		[Fact]
		public void CancelOnTheFirstQuestionAsksAndOnlyYesEndsTheTest()
		{
			fTest f = Started();
			// After No, DialogResult still reads Cancel but the form stays on question 1. The test
			// resets it so that the Yes case is judged on its own.
			Ui.Answer("No");
			Ui.Run(() => Ui.Click(f, "bBack"));
			Assert.Equal("Отмена теста", Ui.Seen[0]);
			Assert.Equal(DialogResult.Cancel, f.DialogResult);
			Assert.Equal(1, Ui.Get<int>(f, "curQuestion"));
			f.DialogResult = DialogResult.None;
			Ui.Answer("Yes");
			Ui.Run(() => Ui.Click(f, "bBack"));
			Assert.Equal(DialogResult.Cancel, f.DialogResult);
		}

		[Fact]
		public void AnUnansweredQuestionAddsToTheMaximaOnly()
		{
			fTest f = Started();
			// With nothing answered, no score is counted, yet every question still adds to its
			// maxima.
			Ui.Call(f, "calculateResults");
			ResultScale r = f.Results;
			Assert.True(r.isNull());
			Assert.Equal(new[] { 3, 3, 2, 2, 2, 2, 2, 2 }, new[] { r.emax, r.imax, r.smax, r.nmax, r.tmax, r.fmax, r.jmax, r.pmax });
			// Zero scores give ILE a proximity of 0.
			Assert.Equal(0, SocioBase.TypeProximity(r, SocioType.ILE));
		}

		[Fact]
		public void AWeightedAnswerCountsItsWeight()
		{
			fTest f = Started();
			Question[] questions = Ui.Get<Question[]>(f, "questions");
			foreach (Question q in questions)
			{
				// The first answer is chosen only on the scales e,2 and s. The number after the
				// comma is that answer's weight.
				q.answer1Check = q.answer1Scale == "e,2" || q.answer1Scale == "s";
				q.answer2Check = !q.answer1Check;
			}
			Ui.Call(f, "calculateResults");
			ResultScale r = f.Results;
			// The weighted e answer gives e 2, and the plain e question, answered on its other
			// pole, gives i 1. Together they make the emax of 3.
			Assert.Equal(new[] { 2, 1, 2, 0 }, new[] { r.e, r.i, r.s, r.n });
			// e 2 of 3, s 2 of 2, f 2 of 2, p 2 of 2: (166 + 250 + 250 + 250) / 10
			Assert.Equal(91, SocioBase.TypeProximity(r, SocioType.SEE));
			// SEE is also the type calculated from these scores.
			Assert.Equal(SocioType.SEE, SocioBase.Type(r));
		}
	}
}
