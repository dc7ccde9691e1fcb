/*
 * Stores question/answer cards in a Hashtable keyed by card number and shares them through one
 * static instance. Cards are added with setCards, looked up by number, and listed in a ListBox
 * while unanswered, and correct and wrong results are tallied alongside them.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace FlashCard2
{

	/// <summary>
	/// keeps all of the questions/answers.
	/// </summary>
	public class FlashCard
	{
		private Hashtable cards;
		private Int32 cardsSize=0;

		//Instance reference
		private static FlashCard fc;
		
		//keep track of correct and wrong answers
		private ArrayList correct=new ArrayList();
		private ArrayList wrong=new ArrayList();

		public FlashCard()
		{
			if( cards == null )
				cards = new Hashtable();
		}
		/// <summary>
		/// Every call adds one entry whatever the value, so getCorrect counts calls rather than
		/// true values.
		/// </summary>
		public void setCorrect(bool isCorrect)
		{
			correct.Add(isCorrect);
		}
		public void setWrong(bool isWrong)
		{
			wrong.Add(isWrong);
		}
		public void clearResults()
		{
			correct.Clear();
			wrong.Clear();

			IDictionaryEnumerator myEnumerator =cards.GetEnumerator();
			while(myEnumerator.MoveNext())
			{
				Card c=(Card) myEnumerator.Value;
				// Cards whose isResponse is false are switched to true, and cards already true are
				// left alone.
				if(!c.isResponse())
					c.setResponse(true);
			}
		}
		public int getCorrect()
		{
			return correct.Count;
		}
		public int getWrong()
		{
			return wrong.Count;
		}

		public static FlashCard instance(bool makeNew) 
		{ 
			// Passing true throws away the current instance along with its cards and tallies.
			if( fc == null || makeNew ) 
				fc = new FlashCard(); 
			return fc; 
		}
		public Card getCard(string cardNumber)
		{
			Card card=null;

			IDictionaryEnumerator myEnumerator =cards.GetEnumerator();
			while(myEnumerator.MoveNext())
			{
				// Keys are compared with Equals, so null is returned when no key equals
				// cardNumber.
				if(myEnumerator.Key.Equals(cardNumber))
				{
					card=(Card)myEnumerator.Value;
					break;
				}
			}
			return card;
		}
		public void populateListBox(ref ListBox lb)
		{

			IDictionaryEnumerator myEnumerator =cards.GetEnumerator();
			while(myEnumerator.MoveNext())
			{
				Card c=(Card) myEnumerator.Value;
				if(!c.isResponse())
				{
					// Hashtable order is not defined, so items need not appear in number order;
					// card "3" shows as "3.) " followed by its question.
					lb.Items.Add(c.getCardNumber()
						+ ".) "
						+ c.getQuestion());
				}
			}
		
		}

		public void setCardsSize(int cardsSize)
		{
			this.cardsSize=cardsSize;
		}
		public int getCardsSize()
		{
			return cardsSize;
		}
		public void setCards(string number,Card card)
		{
			// Hashtable.Add throws if the number is already present.
			cards.Add(number,card);

		}
	}
}
