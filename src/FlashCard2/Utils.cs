using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace FlashCard2
{
	/// <summary>
	/// Draws the card: its background art, its picture, its title and text, and the deck's card
	/// count. Also keeps the card font size.
	/// </summary>
	public class Utils
	{
		private const string FONT_NAME = "Tahoma";
		// The card's text starts at the left of the results list and fits its width.
		private const float TEXT_LEFT = 14.0F;
		private const float TITLE_TOP = 9.0F;
		private const float TEXT_WIDTH_LAND = 288.0F;
		private const float TEXT_WIDTH_PORT = 212.0F;

		private static int fontSize = FlashConstants.FONT_SIZE_10;

		public Utils()
		{
		}
		public static void setFontSize(int size)
		{
			fontSize = size;
		}
		public static int getFontSize()
		{
			return fontSize;
		}

		/// <summary>
		/// Shows a fresh copy of the embedded bitmap res at width x height, so no text drawn before
		/// stays, and sends the box behind the other controls.
		/// </summary>
		public static PictureBox drawMe(ref PictureBox pb, string res, int height, int width, int degrees)
		{
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(res))
			using (Bitmap art = new Bitmap(stream))
			{
				pb.Image = new Bitmap(art, width, height);
			}
			pb.Size = new Size(width, height);
			pb.SendToBack();
			return pb;
		}

		/// <summary>
		/// Draws the picture file at its own size where the card's text starts.
		/// </summary>
		public static void setImage(string path, ref PictureBox pb)
		{
			using (Image img = Image.FromFile(path))
			using (Graphics g = Graphics.FromImage(pb.Image))
			{
				g.DrawImage(img, TEXT_LEFT, TITLE_TOP, img.Width, img.Height);
			}
			pb.Invalidate();
		}

		public static void writeToScreen(string text, string title, ref PictureBox pb, int fontSize, int cardsSize, int screenMode)
		{
			using (Graphics g = Graphics.FromImage(pb.Image))
			using (Font titleFont = new Font(FONT_NAME, fontSize, FontStyle.Bold))
			using (Font textFont = new Font(FONT_NAME, fontSize, FontStyle.Regular))
			using (SolidBrush brush = new SolidBrush(Color.Black))
			{
				g.DrawString(title, titleFont, brush, TEXT_LEFT, TITLE_TOP);
				g.DrawString(text, textFont, brush, TEXT_LEFT, TITLE_TOP + 2 * titleFont.GetHeight(g));
				if (screenMode == FlashConstants.LANDSCAPE)
					g.DrawString(cardsSize.ToString(), textFont, brush, FlashConstants.CC_LAND_COORDS_X, FlashConstants.CC_LAND_COORDS_Y);
				else
					g.DrawString(cardsSize.ToString(), textFont, brush, FlashConstants.CC_PORT_COORDS_X, FlashConstants.CC_PORT_COORDS_Y);
			}
			pb.Invalidate();
		}

		/// <summary>
		/// Breaks the text between words into lines that fit the card's width in the orientation
		/// that maxLen names (MAXLEN_LAND or MAXLEN_PORT) at the current font size. A word wider than
		/// the card stays whole on its own line.
		/// </summary>
		public static string addBreaks(string str, int maxLen)
		{
			float width = maxLen == FlashConstants.MAXLEN_LAND ? TEXT_WIDTH_LAND : TEXT_WIDTH_PORT;
			string text = "";
			string line = "";
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
			using (Font font = new Font(FONT_NAME, fontSize))
			{
				foreach (string word in str.Split(' '))
				{
					string longer = line.Length == 0 ? word : line + " " + word;
					if (line.Length > 0 && g.MeasureString(longer, font).Width > width)
					{
						text += line + "\n";
						line = word;
					}
					else
					{
						line = longer;
					}
				}
			}
			return text + line;
		}
	}
}
