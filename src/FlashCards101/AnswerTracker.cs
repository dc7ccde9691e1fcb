/*
 * Collects wrong answers as "number) question" strings; trackWrong(3, "Capital?") adds "3)
 * Capital?".
 */
using System.Collections;

namespace FlashCards101
{
	/// <summary>
	/// Summary description for AnswerTracker.
	/// </summary>
	public class AnswerTracker
	{
		public ArrayList answertracker=new ArrayList();
		public AnswerTracker()
		{
		}
		public void trackWrong(int number, string question)
		{
		answertracker.Add(number+") "+question);
			
		}
		public ArrayList getAnswerTracker()
		{
			return answertracker;
			
		}
	}
}
