/*
 * Checks Utils' drawing on bare picture boxes: drawMe must give clean art of the requested size
 * behind sibling controls, writeToScreen and setImage must put ink where the layout constants say,
 * and addBreaks must wrap text to the card width at the current font size. Inked reports whether
 * any pixel in a rectangle has a brightness below 0.5, which tells drawn marks apart from the
 * background art.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FlashCard2;
using Xunit;

public class UtilsTests
{
	static PictureBox Blank(int width, int height)
	{
		PictureBox pb = new PictureBox();
		// Height comes before width, as in drawMe.
		return Utils.drawMe(ref pb, "FlashCard3._0.base.bmp", height, width, 0);
	}

	static bool Inked(Image image, int left, int top, int width, int height)
	{
		Bitmap bmp = (Bitmap)image;
		// Scans columns and then rows, and returns at the first dark pixel. The rectangle must lie
		// inside the image, or GetPixel throws.
		for (int x = left; x < left + width; x++)
			for (int y = top; y < top + height; y++)
				if (bmp.GetPixel(x, y).GetBrightness() < 0.5)
					return true;
		return false;
	}

	[Fact]
	public void DrawMeGivesAFreshCardBehindTheOtherControls()
	{
		using (Form form = new Form())
		{
			Button other = new Button();
			PictureBox pb = new PictureBox();
			form.Controls.Add(other);
			form.Controls.Add(pb);
			// The last child index, count - 1, is the back of the z-order. Text written and then
			// drawn over with drawMe must leave no ink, because drawMe builds a new bitmap from
			// the resource.
			Utils.drawMe(ref pb, "FlashCard3._0.base.bmp", 188, 320, 90);
			Assert.Equal(new Size(320, 188), pb.Size);
			Assert.Equal(form.Controls.Count - 1, form.Controls.GetChildIndex(pb));
			Utils.writeToScreen("text", "Question 1", ref pb, 10, 1, FlashConstants.LANDSCAPE);
			Assert.True(Inked(pb.Image, 0, 0, 320, 188));
			Utils.drawMe(ref pb, "FlashCard3._0.base.bmp", 188, 320, 90);
			Assert.False(Inked(pb.Image, 0, 0, 320, 188));
		}
	}

	[Fact]
	public void WriteToScreenPutsTitleTextAndCountWhereTheModeSays()
	{
		PictureBox port = Blank(240, 269);
		Utils.writeToScreen("body", "Question 1", ref port, 10, 3, FlashConstants.PORTRAIT);
		// Portrait: title ink is expected from (14, 9), the body two title lines further down
		// inside the box starting at y 30, and the count in the square at (208, 166). A patch to
		// the right of the short text stays clear.
		Assert.True(Inked(port.Image, 14, 9, 60, 14));
		Assert.True(Inked(port.Image, 14, 30, 40, 30));
		Assert.True(Inked(port.Image, 208, 166, 16, 16));
		Assert.False(Inked(port.Image, 150, 100, 80, 60));

		PictureBox land = Blank(320, 188);
		Utils.writeToScreen("body", "Question 1", ref land, 10, 3, FlashConstants.LANDSCAPE);
		// In landscape the count is expected at (287, 16). The clear box from (200, 150) covers
		// the portrait count spot, so the count must not also be drawn there.
		Assert.True(Inked(land.Image, 287, 16, 16, 16));
		Assert.False(Inked(land.Image, 200, 150, 100, 38));
	}

	[Fact]
	public void SetImageDrawsThePictureFileOnTheCard()
	{
		string path = Path.Combine(Path.GetTempPath(), "flashcard-tests", "black.bmp");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (Bitmap black = new Bitmap(8, 8))
		{
			using (Graphics g = Graphics.FromImage(black))
				g.Clear(Color.Black);
			black.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
		}
		// An 8 by 8 black square is drawn at its own size at (14, 9). The area from (30, 30) stays
		// clear, so the square is not stretched.
		PictureBox pb = Blank(240, 269);
		Utils.setImage(path, ref pb);
		Assert.True(Inked(pb.Image, 14, 9, 8, 8));
		Assert.False(Inked(pb.Image, 30, 30, 200, 200));
	}

	[Fact]
	public void AddBreaksFitsWordsToTheCardWidthAtTheFontSize()
	{
		string text = "The quick brown fox jumps over the lazy dog and keeps running far away";
		string port = Utils.addBreaks(text, FlashConstants.MAXLEN_PORT);
		string land = Utils.addBreaks(text, FlashConstants.MAXLEN_LAND);
		// Only spaces become breaks, so turning newlines back into spaces restores the text. The
		// narrower portrait width, 212, needs more lines than the landscape width, 288, and every
		// portrait line measured in the same font fits within 212.
		Assert.Equal(text, port.Replace("\n", " "));
		Assert.True(port.Split('\n').Length > land.Split('\n').Length);
		using (Bitmap bmp = new Bitmap(1, 1))
		using (Graphics g = Graphics.FromImage(bmp))
		using (Font font = new Font("Tahoma", Utils.getFontSize()))
			foreach (string line in port.Split('\n'))
				Assert.True(g.MeasureString(line, font).Width <= 212);

		try
		{
			// Size 12 needs more lines than size 10. The finally restores 10, the size the other
			// tests expect.
			Utils.setFontSize(12);
			Assert.True(Utils.addBreaks(text, FlashConstants.MAXLEN_PORT).Split('\n').Length > port.Split('\n').Length);
		}
		finally
		{
			Utils.setFontSize(10);
		}
		// A 60-character word wider than the card stays whole on its own line between "a" and "b".
		string word = new string('w', 60);
		Assert.Equal("a\n" + word + "\nb", Utils.addBreaks("a " + word + " b", FlashConstants.MAXLEN_PORT));
	}
}
