/*
 * Moves flash cards between files and the shared FlashCard store returned by FlashCard.instance.
 * The two loaders call instance(true), store each card under string keys "0", "1" and so on, and
 * set the size. populateCards reads an XML file whose FlashCards element holds one Card element
 * per card, and populateTxtCards reads a text file in one-line or two-line form. xmlCreate writes
 * the store back in the XML layout that populateCards reads. createNewCard appends one card, and
 * populateRetest builds a separate set from cards whose response flag is false.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

namespace FlashCard2
{
	public class DAO
	{
		public DAO()
		{
		}

		/// <summary>
		/// Loads the whole file into a DOM. With XmlResolver set to null, external resources such
		/// as a referenced DTD are not resolved, and load errors reach the caller.
		/// </summary>
		public XmlDocument getConnected(string filePath)
		{
			XmlDocument  doc= new XmlDocument ();
			doc.XmlResolver = null;
			doc.Load (filePath);
			return doc;
		}

		/// <summary>
		/// Copies the cards marked wrong into a new retest set and renumbers their keys from "0".
		/// Example: if only cards "1" and "4" are marked wrong, they become "0" and "1", and the
		/// size is 2.
		/// </summary>
		public FlashCardRetest populateRetest()
		{
		  FlashCard nC = FlashCard.instance(false);
		  FlashCardRetest rC = new FlashCardRetest();
			int cnt = 0;
		  for (int i=0; i<nC.getCardsSize();i++)
		  {
		    Card card = nC.getCard(i.ToString());
				// Cards added through createNewCard start with the flag set to true, so they are
				// left out here.
				if (!card.isResponse())
				{ 
				  rC.setCards(cnt.ToString(),card);
				  cnt++;
				}
			}
		  rC.setCardsSize(cnt);
		  return rC;
		}

		public void xmlCreate(string filePath)
		{
			// Writes cards in key order, and the number attribute is the position plus one rather
			// than the card's stored number, so keys 0 to 2 are written as 1, 2 and 3.
			FlashCard nC = FlashCard.instance(false);

			XmlTextWriter textWriter = new XmlTextWriter (filePath,System.Text.Encoding.UTF8);
			try 
			{
				textWriter.Formatting = System.Xml.Formatting.Indented;
				textWriter.Indentation = 6;
				textWriter.Namespaces = false;
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement("FlashCards");
				for (int i=0;i<nC.getCardsSize();i++)
				{
					textWriter.WriteStartElement("Card");
					// The attribute order number, AimagePath, QimagePath must match populateCards,
					// which reads the attributes by position 0, 1 and 2.
					textWriter.WriteStartAttribute("","number","");
					textWriter.WriteString(Convert.ToString(i+1));
					textWriter.WriteEndAttribute();
					textWriter.WriteStartAttribute("","AimagePath","");
					
					Card card = nC.getCard(i.ToString());
					if (!card.getImg().getAPath().Equals(""))
					{
						textWriter.WriteString(card.getImg().getAPath());
					}
					textWriter.WriteEndAttribute();
					textWriter.WriteStartAttribute("","QimagePath","");
					if (!card.getImg().getQPath().Equals(""))
					{
						textWriter.WriteString(card.getImg().getQPath());
					}
					textWriter.WriteEndAttribute();
					textWriter.WriteStartElement("Question");
					textWriter.WriteString(card.getQuestion());
					textWriter.WriteEndElement();
					textWriter.WriteStartElement("Answer");
					textWriter.WriteString(card.getAnswer());
					textWriter.WriteEndElement();
					textWriter.WriteEndElement();
				}
				textWriter.Flush();
			}
			catch (Exception e) 
			{
				// The error is only shown to the user and not rethrown, so the caller gets no
				// failure signal.
				MessageBox.Show (e.ToString(), "XML Parsing Error");
			}
			finally 
			{
				if (textWriter != null) textWriter.Close();
				}
		}

//		This function reads the cards.txt file and creates the flash cards.
		public FlashCard populateTxtCards(string fileName)
		{
			FlashCard nC = FlashCard.instance(true);

			string line = "";
			int cardCounter=0;

			if(System.IO.File.Exists(fileName)) 
			{
				using (System.IO.StreamReader file = System.IO.File.OpenText(fileName))
				{
					while((line=file.ReadLine()) != null) 
					{ 
						Card card = new Card();
						Images img = new Images();

						// In demo mode reading stops once three cards are stored (counter values
						// 0, 1 and 2), and lines that produce no card do not count toward the
						// three.
						if (clsDemo.getDemo() && cardCounter >2)
						{
							break;
						}
						card.setCardNumber(cardCounter+1);
						img.setAPath("");
						img.setQPath("");
						// A line starting with '#' holds both sides of a card. Any other line is a
						// question, and the line after it is the answer.
						if (line.StartsWith("#"))
						{ 
							//This is a single line entry. <ans>##<que>
							line = line.TrimStart(new char[] {'#','#'});
							line = line.TrimEnd(new char[] {'#','#'});
							line = line.Replace("##", "|");
							string[] arr=line.Split(new char[] {'|'});

							// A line made only of '#' characters ends up empty and adds no card,
							// so the counter is unchanged.
							if (!line.Equals(""))
							{
								if (arr[0] != null && !arr[0].Equals(""))
								{
									card.setQuestion(arr[0]);
								}
								else
								{
									card.setQuestion("");
								}
								if (arr.Length > 1 && arr[1] != null && !arr[1].Equals(""))
								{
									card.setAnswer(arr[1]);
								}
								else
								{
									card.setAnswer("");
								}
								card.setImg(img);
								nC.setCards(cardCounter.ToString(),card);
								cardCounter++;
							}
						}
						else
						{
							if (line != null && !line.Equals(""))
							{
								card.setQuestion(line);
							}
							else
							{
								card.setQuestion("");
							}
							// Reads the answer line. If the file ends right after a question,
							// ReadLine returns null and the answer is set to empty.
							line=file.ReadLine();
							if (line != null && !line.Equals(""))
							{
								card.setAnswer(line);
							}			
							else
							{
								card.setAnswer("");
							}
							card.setImg(img);
							nC.setCards(cardCounter.ToString(),card);
							cardCounter++;
						}
					}
					nC.setCardsSize(cardCounter);
				}
			}
			else 
			{
				// Callers must handle null when the file does not exist.
				return null;
			}
			return nC;
		}

		public FlashCard createNewCard(string answer, string question)
		{
			// Appends the card at a key equal to the current size. For example, with 5 cards the
			// new card gets key "5" and number 6, and the size becomes 6.
			FlashCard nC = FlashCard.instance(false);
			int cardCount = nC.getCardsSize();
			Card card = new Card();
			card.setCardNumber(cardCount+1);
			card.setAnswer(answer);
			card.setQuestion(question);
			card.setResponse(true);
			Images img = new Images();
			img.setAPath("");
			img.setQPath("");
			card.setImg(img);
			nC.setCardsSize(cardCount+1);
			nC.setCards(cardCount.ToString(),card);
			return nC;
		}

//		This function reads the flashcards.xml file and populates the instance of FlashCard
		public FlashCard populateCards(string filePath)
		{

			FlashCard nC = FlashCard.instance(true);
			XmlDocument doc  = getConnected(filePath);
			
			// Expects a FlashCards element. Without one, root[0] is null and the next line throws.
			XmlNodeList root = doc.GetElementsByTagName("FlashCards");
			XmlNode rootNode;

			int cnt = root[0].ChildNodes.Count;
			if (clsDemo.getDemo())
			{
				// In demo mode only the first three children are read, so the size is at most 3.
				nC.setCardsSize(Math.Min(cnt, 3));
			}
			else
			{
				nC.setCardsSize(cnt);	
			}
			
			for (int i=0;i< cnt;i++)
			{
			  if (clsDemo.getDemo() && i > 2)
				{
					break;
				}
				Card card = new Card();
				Images img = new Images();

				// The store key is the child's position i, while the card number comes from the
				// first attribute. Int16.Parse throws on a value that is not numeric or is out of
				// range.
				rootNode = root[0].ChildNodes[i];
				card.setCardNumber (Int16.Parse(rootNode.Attributes[0].InnerText));
				if (!rootNode.Attributes[1].InnerText.Equals(""))
				{
					img.setAPath(rootNode.Attributes[1].InnerText);
				}
				else
				{
					img.setAPath("");
				}
				if (!rootNode.Attributes[2].InnerText.Equals(""))
				{
					img.setQPath(rootNode.Attributes[2].InnerText);
				}
				else
				{
					img.setQPath("");
				}
				// Question and Answer may appear in either order. Other child names are ignored,
				// and a missing child leaves that field unset.
				for (int j=0;j<rootNode.ChildNodes.Count;j++)
				{
					string attData = rootNode.ChildNodes[j].InnerText;
					if (rootNode.ChildNodes[j].Name.Equals("Question"))
					{
						if (attData != null && !attData.Equals(""))
						{
							card.setQuestion(attData);
						}
						else
						{
							card.setQuestion("");
						}
					}
					else if (rootNode.ChildNodes[j].Name.Equals("Answer"))
					{
						if (attData != null && !attData.Equals(""))
						{
							card.setAnswer(attData);
						}	
						else
						{
							card.setAnswer("");
						}
					}
				}
				card.setImg(img);
				nC.setCards(i.ToString(),card);
			}
			return nC;
		}
	}
}
