/*
 * Holds one question's title and two answers, each paired with a scale string and a check flag
 * that starts false.
 */
namespace Socio
{
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for Question.
	/// </summary>
	public class Question 
	{
		public string 	title;
		public string	answer1;
		public string	answer2;
		public string	answer1Scale;
		public string	answer2Scale;
		public bool		answer1Check;
		public bool		answer2Check;

		public Question()
		{
			answer1Check=false;
			answer2Check=false;
		}
	}
}
