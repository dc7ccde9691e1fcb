// Stand-in for the Compact Framework's Microsoft.WindowsCE.Forms assembly, which drives the Pocket
// PC's soft input panel and message windows and does not exist on the desktop. It keeps only the
// members the program calls, so the program's code runs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	/// <summary>
	/// The soft input panel: a keyboard that opens across the bottom of the screen.
	/// </summary>
	public class InputPanel
	{
		private const int PANEL_HEIGHT = 80;
		private bool enabled = false;

		public event EventHandler EnabledChanged;

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled == value)
					return;
				enabled = value;
				if (EnabledChanged != null)
					EnabledChanged(this, EventArgs.Empty);
			}
		}

		public Rectangle Bounds
		{
			get
			{
				Rectangle screen = Screen.PrimaryScreen.Bounds;
				return new Rectangle(0, screen.Height - PANEL_HEIGHT, screen.Width, PANEL_HEIGHT);
			}
		}
	}

	/// <summary>
	/// A hidden window that receives Windows messages.
	/// </summary>
	public class MessageWindow
	{
		protected virtual void WndProc(ref Message m)
		{
		}
	}

	public struct Message
	{
	}
}
