using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FlashCard2;
using Xunit;

// The program keeps its deck, font size and screen mode in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches the forms' private parts and presses their controls the way a user's mouse would.
/// </summary>
static class Ui
{
	const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	public static T Get<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, ALL).GetValue(o);
	}

	public static void Set(object o, string field, object value)
	{
		o.GetType().GetField(field, ALL).SetValue(o, value);
	}

	public static object Call(object o, string method, params object[] args)
	{
		return o.GetType().GetMethods(ALL).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
	}

	/// <summary>
	/// Raises a protected On... event method of a control, such as OnActivated or OnGotFocus.
	/// </summary>
	public static void Raise(Control c, string onEvent)
	{
		c.GetType().GetMethod(onEvent, ALL, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
	}

	/// <summary>
	/// Presses and releases the mouse on a toolbar button, which toggles a toggle button and
	/// raises ButtonClick as a real click does.
	/// </summary>
	public static void Press(Form form, int button)
	{
		ToolBar tb = Get<ToolBar>(form, "toolBar1");
		Rectangle r = tb.Buttons[button].Rectangle;
		MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
		typeof(Control).GetMethod("OnMouseDown", ALL).Invoke(tb, new object[] { e });
		typeof(Control).GetMethod("OnMouseUp", ALL).Invoke(tb, new object[] { e });
	}

	public static void Click(object form, string menuItem)
	{
		Get<MenuItem>(form, menuItem).PerformClick();
	}

	/// <summary>
	/// The main window as the program starts it, with the store as it is at start.
	/// </summary>
	public static Form1 Start()
	{
		FlashCard.instance(true);
		return Shown();
	}

	static Form1 Shown()
	{
		Form1 f = new Form1();
		f.Show();
		return f;
	}

	/// <summary>
	/// File > Open Cards after its dialog: what mnuOpen_Click does with the deck read.
	/// </summary>
	public static Form1 Open(FlashCard deck)
	{
		Form1 f = Shown();
		f.fc = deck;
		Set(f, "cardCounter", 0);
		Call(f, "resetDisabled");
		Call(f, "determineScreen", true);
		Call(f, "releaseDisabled");
		return f;
	}

	/// <summary>
	/// File > Open Cards itself, with the file's name typed into the dialog and Open pressed.
	/// </summary>
	public static void OpenCards(Form1 f, string path)
	{
		using (Timer t = new Timer())
		{
			t.Interval = 100;
			t.Tick += delegate
			{
				Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x != f);
				if (d == null)
					return;
				t.Stop();
				All(d).OfType<ComboBox>().First(c => c.Text == "").Text = path;
				All(d).OfType<Button>().First(b => b.Text == "Open").PerformClick();
			};
			t.Start();
			Click(f, "mnuOpen");
		}
	}

	static IEnumerable<Control> All(Control c)
	{
		return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
	}

	public static string Deck(string name, string text)
	{
		string dir = Path.Combine(Path.GetTempPath(), "flashcard-tests");
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir, name);
		File.WriteAllText(path, text);
		return path;
	}

	public static bool Landscape
	{
		get { return Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height; }
	}

	/// <summary>
	/// The card as Utils draws it for this screen, at the current font size.
	/// </summary>
	public static Bitmap Card(string title, string text, int cardsSize)
	{
		bool land = FlashConstants.SCREEN_MODE == FlashConstants.LANDSCAPE;
		PictureBox pb = new PictureBox();
		if (land)
			Utils.drawMe(ref pb, "FlashCard3._0.flashUI2.bmp", FlashConstants.screenHLand, FlashConstants.screenWLand, 90);
		else
			Utils.drawMe(ref pb, "FlashCard3._0.flashUI2P.bmp", FlashConstants.screenHPort, FlashConstants.screenWPort, 0);
		string lines = Utils.addBreaks(text, land ? FlashConstants.MAXLEN_LAND : FlashConstants.MAXLEN_PORT);
		Utils.writeToScreen(lines, title, ref pb, Utils.getFontSize(), cardsSize, FlashConstants.SCREEN_MODE);
		return (Bitmap)pb.Image;
	}

	public static bool Same(Image a, Image b)
	{
		Bitmap x = (Bitmap)a, y = (Bitmap)b;
		if (x.Size != y.Size)
			return false;
		for (int i = 0; i < x.Width; i++)
			for (int j = 0; j < x.Height; j++)
				if (x.GetPixel(i, j) != y.GetPixel(i, j))
					return false;
		return true;
	}

	public static void Shows(Form1 f, string title, string text, int cardsSize)
	{
		Assert.True(Same(Get<PictureBox>(f, "pbMain").Image, Card(title, text, cardsSize)), "the card should show " + title + ": " + text);
	}
}
