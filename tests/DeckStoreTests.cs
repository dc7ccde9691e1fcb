/*
 * Checks how DAO reads decks from text and XML files into the FlashCard store, builds a re-test
 * deck from cards marked wrong, and saves a deck with xmlCreate so that it opens again. Each test
 * writes its deck to a temporary folder through Ui.Deck, reads it back with populateTxtCards or
 * populateCards, and looks cards up by string store keys, which start at "0" while card numbers
 * start at 1. populateRetest and xmlCreate take no deck argument, so each test loads a deck before
 * calling them.
 */
using System.IO;
using FlashCard2;
using Xunit;

public class DeckStoreTests
{
	/// <summary>
	/// Builds an XML deck of the given number of cards, numbered from 1, each with empty image
	/// paths, question "Qn" and answer "An", and returns the path of the written file.
	/// </summary>
	static string XmlDeck(string name, int cards)
	{
		string xml = "<FlashCards>";
		for (int i = 1; i <= cards; i++)
			xml += "<Card number=\"" + i + "\" AimagePath=\"\" QimagePath=\"\"><Question>Q" + i + "</Question><Answer>A" + i + "</Answer></Card>";
		return Ui.Deck(name, xml + "</FlashCards>");
	}

	[Fact]
	public void TextDeckReadsBothLineFormsAndSkipsHashOnlyLines()
	{
		// Three cards: "#Q1##A1" holds a question and an answer on one line, split by the hashes;
		// "###" carries nothing and is skipped; Q2 and A2 are a question line followed by an
		// answer line; Q3 has no answer line, so its answer is expected to be empty.
		FlashCard deck = new DAO().populateTxtCards(Ui.Deck("forms.txt", "#Q1##A1\n###\nQ2\nA2\nQ3"));
		Assert.Equal(3, deck.getCardsSize());
		string[] expected = { "Q1", "A1", "Q2", "A2", "Q3", "" };
		for (int i = 0; i < 3; i++)
		{
			// Key i holds card number i + 1, for example key "2" holds card 3.
			Card card = deck.getCard(i.ToString());
			Assert.Equal(i + 1, card.getCardNumber());
			Assert.Equal(expected[2 * i], card.getQuestion());
			Assert.Equal(expected[2 * i + 1], card.getAnswer());
		}
	}

	[Fact]
	public void MissingTextDeckGivesNull()
	{
		// A path that does not exist is expected to give null, not an exception.
		Assert.Null(new DAO().populateTxtCards(Path.Combine(Path.GetTempPath(), "no-such-deck.txt")));
	}

	[Fact]
	public void TrialKeepsThreeCardsOfALargerDeck()
	{
		DAO dao = new DAO();
		// Five cards in either format load as three, so keys "0" to "2" exist and key "3" gives
		// null.
		FlashCard text = dao.populateTxtCards(Ui.Deck("five.txt", "Q1\nA1\nQ2\nA2\nQ3\nA3\nQ4\nA4\nQ5\nA5\n"));
		Assert.Equal(3, text.getCardsSize());
		Assert.Null(text.getCard("3"));
		FlashCard xml = dao.populateCards(XmlDeck("five.xml", 5));
		Assert.Equal(3, xml.getCardsSize());
		Assert.Null(xml.getCard("3"));
	}

	[Fact]
	public void SmallXmlDeckKeepsItsSizeForSaveAndRetest()
	{
		DAO dao = new DAO();
		// Two cards is below the three-card limit, so none are dropped. One card marked wrong
		// makes a one-card re-test, yet the file saved afterwards still reopens with both cards.
		FlashCard deck = dao.populateCards(XmlDeck("two.xml", 2));
		Assert.Equal(2, deck.getCardsSize());
		deck.getCard("1").setResponse(false);
		Assert.Equal(1, dao.populateRetest().getCardsSize());
		string saved = Path.Combine(Path.GetTempPath(), "flashcard-tests", "two-saved.xml");
		dao.xmlCreate(saved);
		Assert.Equal(2, dao.populateCards(saved).getCardsSize());
	}

	[Fact]
	public void SavedDeckOpensWithTheSameCards()
	{
		DAO dao = new DAO();
		FlashCard deck = dao.populateTxtCards(Ui.Deck("save.txt", "#What is 2+2?##Four\nCapital of France?\nParis\n"));
		// Giving the first card a question image checks that image paths survive the save as well
		// as text. Cards whose paths were never set must also match after reopening.
		deck.getCard("1").getImg().setQPath("france.bmp");
		string saved = Path.Combine(Path.GetTempPath(), "flashcard-tests", "saved.fc1");
		dao.xmlCreate(saved);

		FlashCard opened = dao.populateCards(saved);
		Assert.Equal(2, opened.getCardsSize());
		for (int i = 0; i < 2; i++)
		{
			Card before = deck.getCard(i.ToString()), after = opened.getCard(i.ToString());
			Assert.Equal(before.getCardNumber(), after.getCardNumber());
			Assert.Equal(before.getQuestion(), after.getQuestion());
			Assert.Equal(before.getAnswer(), after.getAnswer());
			Assert.Equal(before.getImg().getQPath(), after.getImg().getQPath());
			Assert.Equal(before.getImg().getAPath(), after.getImg().getAPath());
		}
	}

	[Fact]
	public void RetestTakesWrongCardsRenumberedFromZero()
	{
		DAO dao = new DAO();
		FlashCard deck = dao.populateTxtCards(Ui.Deck("retest.txt", "Q1\nA1\nQ2\nA2\nQ3\nA3\n"));
		// Keys "0" and "2" are marked wrong. The re-test holds the same card objects, not copies,
		// under keys "0" and "1", so the keys close the gap.
		deck.getCard("0").setResponse(false);
		deck.getCard("2").setResponse(false);
		FlashCardRetest retest = dao.populateRetest();
		Assert.Equal(2, retest.getCardsSize());
		Assert.Same(deck.getCard("0"), retest.getCard("0"));
		Assert.Same(deck.getCard("2"), retest.getCard("1"));
	}
}
