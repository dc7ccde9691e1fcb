/*
 * Holds one flash card: question and answer text, an image, a card number and three flags.
 * cloneCard copies another card's values into this one through the setters, but leaves wasAnswered
 * as it was, so a copied card keeps its own answered state.
 */
using System;

namespace FlashCard2
{
	/// <summary>
	/// Summary description for Card.
	/// </summary>
	public class Card
	{
		private string question,answer;
		/// <summary>
		/// A new card starts with response true and wasAnswered false.
		/// </summary>
		private bool response=true,wasAnswered=false;
		private int cardNumber;
		private Images img;
		/// <summary>
		/// Starts false; cloneCard carries it over from the source card.
		/// </summary>
		private bool randomShown=false;
		/// <summary>
		/// Six values are copied; wasAnswered is not among them.
		/// </summary>
		public void cloneCard(Card card)
	    {
		    	setCardNumber(card.getCardNumber());
		    	setImg(card.getImg());
		    	setQuestion(card.getQuestion());
		    	setAnswer(card.getAnswer());
		    	setResponse(card.isResponse());
		    	setRandomShown(card.isRandomShown());
	    }
		public void setWasAnswered(Boolean wa)
		{
		wasAnswered=wa;
		}
		public Boolean getWasAnswered()
		{
		return wasAnswered;
		}
		public Boolean isRandomShown()
		{
			return randomShown;
		}
		public void setRandomShown(Boolean isShown)
		{
			randomShown=isShown;
		}
		public int getCardNumber()
		{
			return cardNumber;
		}
		public void setCardNumber(int i)
		{
			cardNumber=i;
		}
	   
	   	
		public String getAnswer()
		{
			return answer;
		}
		public String getQuestion()
		{
			return question;
		}
	
		public Boolean isResponse()
		{
			return response;
		}
		public void setAnswer( String answer)
		{
			this.answer=answer;
		}

		
		public void setQuestion(String question)
		{
			this.question=question;
		}
		
		public void setResponse(Boolean response)
		{
			this.response=response;
		}
		
		public Card()
		{
		}
		public Images getImg()
		{
			return img;
		}

		public void setImg(Images img)
		{
		this.img=img;	
		}
	}
}
