/*
 * Holds its own card table with the same lookup, listing and size members as FlashCard, but
 * without result tallies or a shared instance; each object starts with an empty Hashtable.
 */
using System;
using System.Collections;
using System.Windows.Forms;
namespace FlashCard2
{
	public class FlashCardRetest
	{

		private Hashtable cards;
		private Int32 cardsSize=0;

		public FlashCardRetest()
		{
			if( cards == null )
				cards = new Hashtable();
		}
		public Card getCard(string cardNumber)
		{
			Card card=null;

			IDictionaryEnumerator myEnumerator =cards.GetEnumerator();
			while(myEnumerator.MoveNext())
			{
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
		/// <summary>
		/// Returns whatever setCardsSize last stored, which is kept apart from how many cards were
		/// added.
		/// </summary>
		public int getCardsSize()
		{
			return cardsSize;
		}
		public void setCards(string number,Card card)
		{
			// A duplicate number throws, as Hashtable.Add does.
			cards.Add(number,card);

		}

	}
}
