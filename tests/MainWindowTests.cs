/*
 * Drives the main window, Form1, through its toolbar, its menus and the "was wrong" box. Each
 * result is checked by comparing the drawn card pixel for pixel with what Utils draws for the same
 * title, text and card count. Ui.Open hands the window a deck as File > Open does, while Ui.Start
 * shows it with a fresh store. Toolbar buttons are pressed by index: 2 flips between question and
 * answer, 3 moves to the next card, and 1 moves back. Tests marked with the "Screen" trait choose
 * their expected values by Ui.Landscape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FlashCard2;
using Xunit;

public class MainWindowTests
{
	static string TwoCardsFile()
	{
		// One card written as "#question##answer" on one line, and one written as a question line
		// followed by an answer line.
		return Ui.Deck("two.txt", "#What is 2+2?##Four\nCapital of France?\nParis\n");
	}

	static FlashCard TwoCards()
	{
		return new DAO().populateTxtCards(TwoCardsFile());
	}

	static FlashCard ThreeCards()
	{
		return new DAO().populateTxtCards(Ui.Deck("three.txt", "Q1\nA1\nQ2\nA2\nQ3\nA3\n"));
	}

	/// <summary>
	/// Marks cards 1 and 3 of a three-card deck wrong with the "was wrong" box, ending on card 1.
	/// </summary>
	static void MarkFirstAndLastWrong(Form1 f)
	{
		// The box is set again before each card that is to be marked. Card 2 is passed with it
		// unset, and the third next wraps back to card 1.
		CheckBox wrong = Ui.Get<CheckBox>(f, "cboWasWrong");
		wrong.Checked = true;
		Ui.Press(f, 3);
		Ui.Press(f, 3);
		wrong.Checked = true;
		Ui.Press(f, 3);
	}

	[Fact]
	public void StartShowsMenusToolbarCardAndWrongBox()
	{
		using (Form1 f = Ui.Start())
		{
			Assert.Equal(new[] { "File", "Perf", "Tools", "?" }, f.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			ToolBar tb = Ui.Get<ToolBar>(f, "toolBar1");
			Assert.Equal(5, tb.Buttons.Count);
			Assert.Equal(ToolBarButtonStyle.Separator, tb.Buttons[0].Style);
			Assert.Equal(DockStyle.Bottom, tb.Dock);
			PictureBox pb = Ui.Get<PictureBox>(f, "pbMain");
			Assert.NotNull(pb.Image);
			// A higher child index is further back in the z-order, so the card art must lie behind
			// the toolbar.
			Assert.True(f.Controls.GetChildIndex(pb) > f.Controls.GetChildIndex(tb), "the card lies behind the toolbar");
			Assert.Equal("was wrong", Ui.Get<CheckBox>(f, "cboWasWrong").Text);
		}
	}

	[Fact]
	public void OpenXmlDeckDrawsFirstQuestion()
	{
		string xml = "<FlashCards><Card number=\"1\" AimagePath=\"\" QimagePath=\"\"><Question>Largest planet?</Question><Answer>Jupiter</Answer></Card></FlashCards>";
		// A one-card XML deck, so the count drawn on the card is 1.
		using (Form1 f = Ui.Open(new DAO().populateCards(Ui.Deck("one.fc1", xml))))
			Ui.Shows(f, "Question 1", "Largest planet?", 1);
	}

	[Fact]
	[Trait("Screen", "both")]
	public void ToolbarFlipsAndMovesThroughTextDeck()
	{
		using (Form1 f = Ui.Open(TwoCards()))
		{
			// Trace: question 1, flip to answer 1, flip back, next to question 2, back to question
			// 1. After one next and a press of button 4, question 1 shows again.
			Ui.Shows(f, "Question 1", "What is 2+2?", 2);
			Ui.Press(f, 2);
			Ui.Shows(f, "Answer 1", "Four", 2);
			Ui.Press(f, 2);
			Ui.Press(f, 3);
			Ui.Shows(f, "Question 2", "Capital of France?", 2);
			Ui.Press(f, 1);
			Ui.Shows(f, "Question 1", "What is 2+2?", 2);
			Ui.Press(f, 3);
			Ui.Press(f, 4);
			Ui.Shows(f, "Question 1", "What is 2+2?", 2);
		}
	}

	[Fact]
	public void NextAndPreviousWrapAroundTheDeck()
	{
		using (Form1 f = Ui.Open(TwoCards()))
		{
			// Pressing previous on the first card leaves card 1 showing. Two presses of next pass
			// card 2 and wrap back to card 1.
			Ui.Press(f, 1);
			Ui.Shows(f, "Question 1", "What is 2+2?", 2);
			Ui.Press(f, 3);
			Ui.Press(f, 3);
			Ui.Shows(f, "Question 1", "What is 2+2?", 2);
		}
	}

	[Fact]
	public void QuizResultsListWrongCardsAndPreviousReturns()
	{
		using (Form1 f = Ui.Open(ThreeCards()))
		{
			MarkFirstAndLastWrong(f);
			Ui.Click(f, "mnuResults");
			ListBox results = Ui.Get<ListBox>(f, "listBoxTally");
			Assert.True(results.Visible);
			// Entries read as number, ".) ", then question, and are sorted because their order is
			// not checked. While the results show, the previous button's image is index 4;
			// pressing it hides the list, restores image 0 and shows card 1 again.
			Assert.Equal(new[] { "1.) Q1", "3.) Q3" }, results.Items.Cast<string>().OrderBy(s => s));
			Assert.Equal(4, Ui.Get<ToolBarButton>(f, "btPrevious").ImageIndex);

			Ui.Press(f, 1);
			Assert.False(results.Visible);
			Assert.Equal(0, Ui.Get<ToolBarButton>(f, "btPrevious").ImageIndex);
			Ui.Shows(f, "Question 1", "Q1", 3);
		}
	}

	[Fact]
	public void RetestWalksOnlyWrongCardsFromTheStart()
	{
		using (Form1 f = Ui.Open(ThreeCards()))
		{
			MarkFirstAndLastWrong(f);
			// Marked wrong again, on to card 2, which was answered right.
			Ui.Get<CheckBox>(f, "cboWasWrong").Checked = true;
			Ui.Press(f, 3);
			Ui.Click(f, "mnuResults");
			Ui.Click(f, "mnuRetest");
			// The re-test shows only the wrong cards, with their own numbers and the full deck's
			// count. Passing Q3 without the box must mark store key "2", its key in the whole
			// deck, not key "1", its key in the re-test.
			Ui.Shows(f, "Question 1", "Q1", 3);
			Ui.Press(f, 3);
			Ui.Shows(f, "Question 3", "Q3", 3);
			Ui.Press(f, 3);
			Ui.Shows(f, "Question 1", "Q1", 3);
			Assert.True(f.fc.getCard("2").isResponse(), "passing Q3 in the re-test records it on Q3, not on Q2");

			// Previous on the results returns to the whole deck, all of it reachable again.
			Ui.Click(f, "mnuResults");
			Ui.Press(f, 1);
			Ui.Press(f, 3);
			Ui.Press(f, 3);
			Ui.Shows(f, "Question 3", "Q3", 3);

			// A deck opened during a re-test shows its own cards.
			Ui.Get<CheckBox>(f, "cboWasWrong").Checked = true;
			Ui.Press(f, 3);
			Ui.Click(f, "mnuResults");
			Ui.Click(f, "mnuRetest");
			Ui.Shows(f, "Question 3", "Q3", 3);
			// OpenCards goes through the real open dialog. Opening during a re-test must replace
			// the re-test cards with the two-card deck.
			Ui.OpenCards(f, TwoCardsFile());
			Ui.Shows(f, "Question 1", "What is 2+2?", 2);
		}
	}

	[Fact]
	public void ClearAnswerResultsEmptiesTheResults()
	{
		using (Form1 f = Ui.Open(ThreeCards()))
		{
			MarkFirstAndLastWrong(f);
			Ui.Click(f, "mnuClearResults");
			// Clearing must zero the wrong count and leave the results list empty.
			Assert.Equal(0, f.fc.getWrong());
			Ui.Click(f, "mnuResults");
			Assert.Empty(Ui.Get<ListBox>(f, "listBoxTally").Items);
		}
	}

	[Fact]
	public void RandomizeShowsEachCardOnce()
	{
		using (Form1 f = Ui.Open(ThreeCards()))
		{
			// Random order disables previous. Three presses of next must visit card indexes 0, 1
			// and 2 once each, read from the private cardCounter.
			Ui.Click(f, "mnuRandom");
			Assert.False(Ui.Get<ToolBarButton>(f, "btPrevious").Enabled);
			HashSet<int> shown = new HashSet<int>();
			for (int i = 0; i < 3; i++)
			{
				Ui.Press(f, 3);
				shown.Add(Ui.Get<int>(f, "cardCounter"));
			}
			Assert.Equal(new[] { 0, 1, 2 }, shown.OrderBy(n => n));
		}
	}

	[Fact]
	public void FontSizeRedrawsTheCard()
	{
		using (Form1 f = Ui.Open(TwoCards()))
		{
			try
			{
				// Biggest sets size 12, and smallest sets 7 and unchecks biggest. Ui.Card draws at
				// the current size, so the comparison also checks the redraw. The finally restores
				// 10, because the size is static and shared with later tests.
				Ui.Click(f, "mnuBiggest");
				Assert.Equal(12, Utils.getFontSize());
				Ui.Shows(f, "Question 1", "What is 2+2?", 2);
				Ui.Click(f, "mnuSmallest");
				Assert.Equal(7, Utils.getFontSize());
				Assert.False(Ui.Get<MenuItem>(f, "mnuBiggest").Checked);
				Ui.Shows(f, "Question 1", "What is 2+2?", 2);
			}
			finally
			{
				Ui.Click(f, "mnuNormal");
			}
			Assert.Equal(10, Utils.getFontSize());
		}
	}

	[Fact]
	[Trait("Screen", "both")]
	public void RotateLaysOutForTheScreen()
	{
		using (Form1 f = Ui.Open(TwoCards()))
		{
			// Rotate checks its menu item and sets SCREEN_MODE to the orientation the screen's
			// shape gives. The card becomes 320 by 188 or 240 by 269, and the results list becomes
			// 288 or 212 wide, the same widths addBreaks wraps to.
			Ui.Click(f, "mnuRotate");
			Assert.True(Ui.Get<MenuItem>(f, "mnuRotate").Checked);
			Assert.Equal(Ui.Landscape ? FlashConstants.LANDSCAPE : FlashConstants.PORTRAIT, FlashConstants.SCREEN_MODE);
			Assert.Equal(Ui.Landscape ? new System.Drawing.Size(320, 188) : new System.Drawing.Size(240, 269), Ui.Get<PictureBox>(f, "pbMain").Size);
			Assert.Equal(Ui.Landscape ? 288 : 212, Ui.Get<ListBox>(f, "listBoxTally").Width);
			Ui.Shows(f, "Question 1", "What is 2+2?", 2);
		}
	}

	[Fact]
	[Trait("Screen", "both")]
	public void WindowHoldsTheWholeCardForTheScreen()
	{
		using (Form1 f = Ui.Open(TwoCards()))
		{
			// The window is the card plus 6 wide and 56 tall in both modes: 320 by 188 gives 326
			// by 244, and 240 by 269 gives 246 by 325. The count needs 20 pixels of room to the
			// right of where it is drawn.
			Assert.Equal(Ui.Landscape ? new System.Drawing.Size(326, 244) : new System.Drawing.Size(246, 325), f.Size);
			float count = Ui.Landscape ? FlashConstants.CC_LAND_COORDS_X : FlashConstants.CC_PORT_COORDS_X;
			Assert.True(count + 20 <= f.ClientSize.Width, "the card count shows");
			Assert.True(Ui.Get<CheckBox>(f, "cboWasWrong").Right <= f.ClientSize.Width, "the whole \"was wrong\" box shows");
		}
	}

	[Fact]
	public void ClearCardsEmptiesDeckAndResetsMenus()
	{
		using (Form1 f = Ui.Open(TwoCards()))
		{
			// Clearing must empty the deck, disable next, save and clear, and hide the box.
			Ui.Click(f, "mnuClear");
			Assert.Equal(0, f.fc.getCardsSize());
			Assert.False(Ui.Get<ToolBarButton>(f, "btNext").Enabled);
			Assert.False(Ui.Get<MenuItem>(f, "mnuSave").Enabled);
			Assert.False(Ui.Get<MenuItem>(f, "mnuClear").Enabled);
			Assert.False(Ui.Get<CheckBox>(f, "cboWasWrong").Visible);
		}
	}

	[Fact]
	public void NewCardShowsOnTheMainWindowWhenItComesBack()
	{
		using (Form1 f = Ui.Start())
		{
			// The editor is the one kept in the private ef field. Button 4 creates the card and
			// button 1 hides the editor. OnActivated is raised by hand, as the window coming back
			// to the front would, before the redraw is checked.
			Ui.Click(f, "mnuNewCard");
			using (EditForm ef = Ui.Get<EditForm>(f, "ef"))
			{
				Ui.Get<TextBox>(ef, "txtEditQ").Text = "Boiling point of water?";
				Ui.Get<TextBox>(ef, "txtEditA").Text = "100 C";
				Ui.Press(ef, 4);
				Ui.Press(ef, 1);
				Assert.False(ef.Visible);
			}
			Ui.Raise(f, "OnActivated");
			Ui.Shows(f, "Question 1", "Boiling point of water?", 1);
			Ui.Press(f, 2);
			Ui.Shows(f, "Answer 1", "100 C", 1);
		}
	}

	[Fact]
	public void EditCardsShowsTheEditedCardWhenItComesBack()
	{
		using (Form1 f = Ui.Open(TwoCards()))
		{
			// Moving to card 2 first checks that the editor opens on the current card. Button 3
			// saves and hides the editor, and the new answer is expected at store key "1".
			Ui.Press(f, 3);
			Ui.Click(f, "mnuEditNew");
			using (EditForm ef = Ui.Get<EditForm>(f, "ef"))
			{
				TextBox q = Ui.Get<TextBox>(ef, "txtEditQ");
				Assert.Equal("Capital of France?", q.Text);
				q.Text = "Capital of Italy?";
				Ui.Get<TextBox>(ef, "txtEditA").Text = "Rome";
				Ui.Press(ef, 3);
				Assert.False(ef.Visible);
			}
			Ui.Raise(f, "OnActivated");
			Ui.Shows(f, "Question 2", "Capital of Italy?", 2);
			Assert.Equal("Rome", f.fc.getCard("1").getAnswer());
		}
	}

	[Fact]
	public void AboutSaysDemoAndExitClosesTheWindow()
	{
		// The about text must contain "Demo", and exit must hide the window.
		Assert.Contains("Demo", clsDemo.getAbout());
		Form1 f = Ui.Start();
		Ui.Click(f, "mnuExit");
		Assert.False(f.Visible);
	}
}
