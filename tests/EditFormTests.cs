/*
 * Drives the card editor, EditForm, through its toolbar, menus and focus events on a one-card
 * deck. The tests check which buttons are enabled in edit mode and in new mode, that created cards
 * are added to the shared FlashCard store, that cut, copy and paste go through the clipboard, and
 * that the layout follows the screen. Editing starts the store afresh with instance(true) and adds
 * one card, so every test begins from the same deck.
 */
using System.Drawing;
using System.Windows.Forms;
using FlashCard2;
using OpenNETCF.WinAPI;
using Xunit;

public class EditFormTests
{
	/// <summary>
	/// The editor on a deck of one card, opened on store key cardIndex.
	/// </summary>
	static EditForm Editing(string question, string answer, int cardIndex = 0, bool isNew = false)
	{
		// createNewCard takes the answer before the question.
		FlashCard.instance(true);
		new DAO().createNewCard(answer, question);
		// isNew picks new-card mode. The tests pair it with index 1, the key just past the single
		// existing card.
		EditForm ef = new EditForm(cardIndex, isNew);
		ef.Show();
		return ef;
	}

	[Fact]
	public void ToolbarClearsHidesAndOffersSaveOrCreateByMode()
	{
		using (EditForm ef = Editing("Q", "A"))
		{
			ToolBar tb = Ui.Get<ToolBar>(ef, "toolBar1");
			// Edit mode enables button 3 and disables button 4, and new mode reverses both. Button
			// 2 empties both boxes and button 1 hides the form.
			Assert.True(tb.Buttons[3].Enabled);
			Assert.False(tb.Buttons[4].Enabled);
			Ui.Press(ef, 2);
			Assert.Equal("", Ui.Get<TextBox>(ef, "txtEditQ").Text);
			Assert.Equal("", Ui.Get<TextBox>(ef, "txtEditA").Text);
			Ui.Press(ef, 1);
			Assert.False(ef.Visible);
		}
		using (EditForm ef = Editing("Q", "A", 1, true))
		{
			ToolBar tb = Ui.Get<ToolBar>(ef, "toolBar1");
			Assert.False(tb.Buttons[3].Enabled);
			Assert.True(tb.Buttons[4].Enabled);
		}
	}

	[Fact]
	public void CreateNewAppendsCardsAfterTheDeck()
	{
		using (EditForm ef = Editing("Q", "A", 1, true))
		{
			// Two presses of button 4 add cards 2 and 3. The third card is expected at key "2"
			// with number 3, and the question box is emptied for the next entry.
			for (int i = 2; i <= 3; i++)
			{
				Ui.Get<TextBox>(ef, "txtEditQ").Text = "Q" + i;
				Ui.Get<TextBox>(ef, "txtEditA").Text = "A" + i;
				Ui.Press(ef, 4);
			}
			FlashCard deck = FlashCard.instance(false);
			Assert.Equal(3, deck.getCardsSize());
			Assert.Equal("Q3", deck.getCard("2").getQuestion());
			Assert.Equal("A3", deck.getCard("2").getAnswer());
			Assert.Equal(3, deck.getCard("2").getCardNumber());
			Assert.Equal("", Ui.Get<TextBox>(ef, "txtEditQ").Text);
		}
	}

	[Fact]
	public void EditMenuAndContextMenuCutCopyPasteSelectAll()
	{
		using (EditForm ef = Editing("hello world", "say "))
		{
			TextBox q = Ui.Get<TextBox>(ef, "txtEditQ");
			TextBox a = Ui.Get<TextBox>(ef, "txtEditA");
			// The box is focused before each command so that the menu acts on it. Cutting offset
			// 6, length 5 from "hello world" leaves "hello " and puts "world" on the clipboard.
			Ui.Raise(q, "OnGotFocus");
			q.Select(6, 5);
			Ui.Click(ef, "mnuCut");
			Assert.Equal("hello ", q.Text);
			Assert.Equal("world", Core.GetClipboardText());

			Ui.Raise(a, "OnGotFocus");
			// Pasting at offset 4 of "say " gives "say world". Copying its first four characters
			// then puts "say " on the clipboard, and the context menu's paste at the start of q
			// gives "say hello ".
			a.Select(4, 0);
			Ui.Click(ef, "mnuPaste");
			Assert.Equal("say world", a.Text);

			a.Select(0, 4);
			Ui.Click(ef, "mnuCopy");
			Assert.Equal("say ", Core.GetClipboardText());
			Ui.Raise(q, "OnGotFocus");
			q.Select(0, 0);
			Ui.Click(ef, "mnucnxtPaste");
			Assert.Equal("say hello ", q.Text);

			// Select all is expected to act on q, the box focused last.
			Ui.Click(ef, "mnuSelectAll");
			Assert.Equal(q.Text.Length, q.SelectionLength);
		}
	}

	[Fact]
	[Trait("Screen", "both")]
	public void LayoutFollowsScreenAndInputPanel()
	{
		using (EditForm ef = Editing("Q", "A"))
		{
			// Widening the form by 10 pixels runs its layout, which must size both boxes to 274 on
			// a landscape screen and 208 on a portrait one.
			ef.Size = new Size(ef.Width + 10, ef.Height);
			TextBox a = Ui.Get<TextBox>(ef, "txtEditA");
			Assert.Equal(Ui.Landscape ? 274 : 208, a.Width);
			Assert.Equal(Ui.Landscape ? 274 : 208, Ui.Get<TextBox>(ef, "txtEditQ").Width);

			// Focusing the answer box moves it to 28 in landscape or 96 in portrait, and lifts the
			// background picture by 70 in landscape only. Moving focus to the question and back
			// again must not lift the picture a second time.
			Ui.Raise(a, "OnGotFocus");
			Assert.Equal(Ui.Landscape ? 28 : 96, a.Top);
			Assert.Equal(Ui.Landscape ? -70 : 0, Ui.Get<PictureBox>(ef, "pictureBox1").Top);
			Ui.Raise(Ui.Get<TextBox>(ef, "txtEditQ"), "OnGotFocus");
			Ui.Raise(a, "OnGotFocus");
			Assert.Equal(Ui.Landscape ? -70 : 0, Ui.Get<PictureBox>(ef, "pictureBox1").Top);
		}
	}
}
