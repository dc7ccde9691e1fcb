/*
 * Main window of a flash-card viewer that draws one card at a time onto a picture box and keeps
 * the quiz state. Toolbar clicks and menu commands change shared fields (fc, fcr, cardCounter,
 * isRandom, isCheckingQuiz, isReTesting). They then call determineScreen, which picks a background
 * bitmap and line length for the screen orientation, positions the answer checkbox and tally list,
 * and writes the current card's text. Moving Next or Previous first records the checkbox as that
 * card's answer. The results view and re-test mode swap what the Previous button does and where
 * cards are read from.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FlashCard2
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Embedded bitmap names for Utils.drawMe: the two flashUI names are card backgrounds, and
		/// the two base names are drawn while the results list is shown.
		/// </summary>
		private const string resPort = "FlashCard3._0.flashUI2P.bmp";
		private const string resLand = "FlashCard3._0.flashUI2.bmp";
		private const string resLandBase = "FlashCard3._0.base.bmp";
		private const string resPortBase = "FlashCard3._0.baseP.bmp";

		/// <summary>
		/// Direction codes passed to handleButtons.
		/// </summary>
		private const int NEXT = 0;
		private const int PREVIOUS = 1;
		private const int FLIPPED = 2;
		private const int STARTOVER = 3;
		
		/// <summary>
		/// Card deck being viewed; null until Form1_Load, then replaced by open, clear and the
		/// focus handler.
		/// </summary>
		public FlashCard fc;
		/// <summary>
		/// Deck of cards answered wrong, read instead of fc only while isReTesting is true; null
		/// otherwise.
		/// </summary>
		private FlashCardRetest fcr;
		
		/// <summary>
		/// True while the results tally replaces the card view; setUpText is skipped then.
		/// </summary>
		private bool isCheckingQuiz = false;
		private bool isReTesting = false;
		
		private ScreenOrientation.ScreenMode sm;
		/// <summary>
		/// Line length for Utils.addBreaks; determineScreen resets it to the landscape or portrait
		/// maximum on each redraw.
		/// </summary>
		private int masterLength = 26;
		private bool isRandom = false;
		
		/// <summary>
		/// Index of the current card, turned into a string key for getCard on fc or fcr.
		/// </summary>
		private int cardCounter = 0;

		private EditForm ef;
		private Utils ut;
		private DAO dao;
		
		protected System.Windows.Forms.MainMenu mainMenu1;
		protected System.Windows.Forms.ToolBar toolBar1;
		protected System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton btPrevious;
		private System.Windows.Forms.ToolBarButton btFlipCard;
		private System.Windows.Forms.ToolBarButton btNext;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuNewCard;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem mnuFontSize;
		private System.Windows.Forms.MenuItem mnuRotate;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem mnuNormal;
		private System.Windows.Forms.MenuItem mnuBig;
		private System.Windows.Forms.MenuItem mnuSmaller;
		private System.Windows.Forms.MenuItem mnuSmall;
		private System.Windows.Forms.MenuItem mnuSmallest;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mnuRandom;
		private System.Windows.Forms.MenuItem mnuEditNew;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuResults;
		private System.Windows.Forms.MenuItem mnuBiggest;
		private System.Windows.Forms.ListBox listBoxTally;
		private System.Windows.Forms.MenuItem mnuRetest;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.ToolBarButton btStartOver;
		private System.Windows.Forms.MenuItem mnuClear;
		private System.Windows.Forms.CheckBox cboWasWrong;
		private System.Windows.Forms.MenuItem mnuClearResults;
		private System.Windows.Forms.PictureBox pbMain;

		public Form1()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it assigns image indexes to buttons that
			// method creates.
			SetToolBar();
			sm = new ScreenOrientation.ScreenMode();
			ut = new Utils();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuClear = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuOpen = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuFontSize = new System.Windows.Forms.MenuItem();
			this.mnuBiggest = new System.Windows.Forms.MenuItem();
			this.mnuBig = new System.Windows.Forms.MenuItem();
			this.mnuNormal = new System.Windows.Forms.MenuItem();
			this.mnuSmall = new System.Windows.Forms.MenuItem();
			this.mnuSmaller = new System.Windows.Forms.MenuItem();
			this.mnuSmallest = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuRotate = new System.Windows.Forms.MenuItem();
			this.mnuRandom = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuEditNew = new System.Windows.Forms.MenuItem();
			this.mnuNewCard = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuResults = new System.Windows.Forms.MenuItem();
			this.mnuRetest = new System.Windows.Forms.MenuItem();
			this.mnuClearResults = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.btPrevious = new System.Windows.Forms.ToolBarButton();
			this.btFlipCard = new System.Windows.Forms.ToolBarButton();
			this.btNext = new System.Windows.Forms.ToolBarButton();
			this.btStartOver = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.pbMain = new System.Windows.Forms.PictureBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.listBoxTally = new System.Windows.Forms.ListBox();
			this.cboWasWrong = new System.Windows.Forms.CheckBox();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			this.mainMenu1.MenuItems.Add(this.menuItem4);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.mnuClear);
			this.menuItem1.MenuItems.Add(this.menuItem6);
			this.menuItem1.MenuItems.Add(this.mnuOpen);
			this.menuItem1.MenuItems.Add(this.mnuSave);
			this.menuItem1.MenuItems.Add(this.menuItem5);
			this.menuItem1.MenuItems.Add(this.mnuExit);
			this.menuItem1.Text = "File";
			// 
			// mnuClear
			// 
			this.mnuClear.Enabled = false;
			this.mnuClear.Text = "Clear Cards";
			this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Text = "-";
			// 
			// mnuOpen
			// 
			this.mnuOpen.Text = "Open Cards";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuSave
			// 
			this.mnuSave.Enabled = false;
			this.mnuSave.Text = "Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Text = "Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.MenuItems.Add(this.mnuFontSize);
			this.menuItem2.MenuItems.Add(this.menuItem9);
			this.menuItem2.MenuItems.Add(this.mnuRotate);
			this.menuItem2.MenuItems.Add(this.mnuRandom);
			this.menuItem2.Text = "Perf";
			// 
			// mnuFontSize
			// 
			this.mnuFontSize.Enabled = false;
			this.mnuFontSize.MenuItems.Add(this.mnuBiggest);
			this.mnuFontSize.MenuItems.Add(this.mnuBig);
			this.mnuFontSize.MenuItems.Add(this.mnuNormal);
			this.mnuFontSize.MenuItems.Add(this.mnuSmall);
			this.mnuFontSize.MenuItems.Add(this.mnuSmaller);
			this.mnuFontSize.MenuItems.Add(this.mnuSmallest);
			this.mnuFontSize.Text = "Font Size";
			// 
			// mnuBiggest
			// 
			this.mnuBiggest.Text = "Biggest";
			this.mnuBiggest.Click += new System.EventHandler(this.mnuBiggest_Click);
			// 
			// mnuBig
			// 
			this.mnuBig.Text = "Big";
			this.mnuBig.Click += new System.EventHandler(this.mnuBig_Click);
			// 
			// mnuNormal
			// 
			this.mnuNormal.Checked = true;
			this.mnuNormal.Text = "Normal";
			this.mnuNormal.Click += new System.EventHandler(this.mnuNormal_Click);
			// 
			// mnuSmall
			// 
			this.mnuSmall.Text = "Small";
			this.mnuSmall.Click += new System.EventHandler(this.mnuSmall_Click);
			// 
			// mnuSmaller
			// 
			this.mnuSmaller.Text = "Smaller";
			this.mnuSmaller.Click += new System.EventHandler(this.mnuSmaller_Click);
			// 
			// mnuSmallest
			// 
			this.mnuSmallest.Text = "Smallest";
			this.mnuSmallest.Click += new System.EventHandler(this.mnuSmallest_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Text = "-";
			// 
			// mnuRotate
			// 
			this.mnuRotate.Text = "Rotate Screen";
			this.mnuRotate.Click += new System.EventHandler(this.mnuRotate_Click);
			// 
			// mnuRandom
			// 
			this.mnuRandom.Enabled = false;
			this.mnuRandom.Text = "Randomize";
			this.mnuRandom.Click += new System.EventHandler(this.mnuRandom_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.MenuItems.Add(this.mnuEditNew);
			this.menuItem4.MenuItems.Add(this.mnuNewCard);
			this.menuItem4.MenuItems.Add(this.menuItem7);
			this.menuItem4.MenuItems.Add(this.mnuResults);
			this.menuItem4.MenuItems.Add(this.mnuRetest);
			this.menuItem4.MenuItems.Add(this.mnuClearResults);
			this.menuItem4.Text = "Tools";
			// 
			// mnuEditNew
			// 
			this.mnuEditNew.Enabled = false;
			this.mnuEditNew.Text = "Edit Cards";
			this.mnuEditNew.Click += new System.EventHandler(this.mnuEditNew_Click);
			// 
			// mnuNewCard
			// 
			this.mnuNewCard.Text = "New Card";
			this.mnuNewCard.Click += new System.EventHandler(this.mnuNewCard_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Text = "-";
			// 
			// mnuResults
			// 
			this.mnuResults.Enabled = false;
			this.mnuResults.Text = "Quiz Results";
			this.mnuResults.Click += new System.EventHandler(this.mnuResults_Click);
			// 
			// mnuRetest
			// 
			this.mnuRetest.Enabled = false;
			this.mnuRetest.Text = "Re-test Incorrect Only";
			this.mnuRetest.Click += new System.EventHandler(this.mnuRetest_Click);
			// 
			// mnuClearResults
			// 
			this.mnuClearResults.Enabled = false;
			this.mnuClearResults.Text = "Clear Answer Results";
			this.mnuClearResults.Click += new System.EventHandler(this.mnuClearResults_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.MenuItems.Add(this.mnuAbout);
			this.menuItem3.Text = "?";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.Add(this.toolBarButton1);
			this.toolBar1.Buttons.Add(this.btPrevious);
			this.toolBar1.Buttons.Add(this.btFlipCard);
			this.toolBar1.Buttons.Add(this.btNext);
			this.toolBar1.Buttons.Add(this.btStartOver);
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btPrevious
			// 
			this.btPrevious.Enabled = false;
			// 
			// btFlipCard
			// 
			this.btFlipCard.Enabled = false;
			this.btFlipCard.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			// 
			// btNext
			// 
			this.btNext.Enabled = false;
			// 
			// btStartOver
			// 
			this.btStartOver.Enabled = false;
			// 
			// imageList1
			// 
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource2")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource3")));
			this.imageList1.Images.Add((System.Drawing.Image)(resources.GetObject("resource4")));
			this.imageList1.ImageSize = new System.Drawing.Size(21, 14);
			// 
			// pbMain
			// 
			this.pbMain.Image = ((System.Drawing.Image)(resources.GetObject("pbMain.Image")));
			this.pbMain.Size = new System.Drawing.Size(240, 272);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Accepted files (*.fc1,*.txt,*.xml,*.hc)|*.txt;*.xml;*.hc;*.fc1| All Files (*.*)|" +
				"*.*";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			this.saveFileDialog1.Filter = "XML File (*.xml)|*.xml";
			// 
			// listBoxTally
			// 
			this.listBoxTally.Location = new System.Drawing.Point(324, 16);
			this.listBoxTally.Size = new System.Drawing.Size(212, 212);
			this.listBoxTally.Visible = false;
			// 
			// cboWasWrong
			// 
			this.cboWasWrong.Location = new System.Drawing.Point(264, 280);
			this.cboWasWrong.Size = new System.Drawing.Size(88, 20);
			this.cboWasWrong.Text = "was wrong";
			this.cboWasWrong.Visible = false;
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(490, 353);
			this.Controls.Add(this.cboWasWrong);
			this.Controls.Add(this.listBoxTally);
			this.Controls.Add(this.pbMain);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Text = "FlashCard 101";
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.GotFocus += new System.EventHandler(this.Form1_GotFocus);
			this.Activated += new System.EventHandler(this.Form1_GotFocus);
			this.Load += new System.EventHandler(this.Form1_Load);

		}
		#endregion

		/// <summary>
		/// Entry point; runs this form's message loop until the application exits.
		/// </summary>
		static void Main()
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Setting the size raises Resize, which redraws before fc is created. determineScreen
			// skips the card text while fc is null. A landscape screen gets the landscape card's size.
			if(Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
			{
				this.Width = 326;
				this.Height = 244;
			}else
			{
				this.Width = 246;
				this.Height = 325;
			}
			dao = new DAO();
			fc = new FlashCard();
		}
		
#region Set Up Buttons
	private void SetToolBar()
	{
		// Images 0 to 3 go to the four navigation buttons; image 4 is the back icon that
		// mnuResults_Click puts on Previous, which toolBar1_ButtonClick checks for.
		toolBar1.ImageList = imageList1;
			
		// Set the image index property of each button to a value 
		// in the ImageList.
		btPrevious.ImageIndex = 0;
		btFlipCard.ImageIndex = 1;
		btNext.ImageIndex = 2;
		btStartOver.ImageIndex = 3;

	}
		
	private void Form1_Resize(object sender, System.EventArgs e)
	{
		// Every resize, including the size set in Form1_Load, redraws the whole card.
		determineScreen();
	}
#endregion

	/// <summary>
	/// Lays out the "was wrong" checkbox and tally list for the given orientation. The list is
	/// visible only in the results view. The checkbox is hidden in the results view and during a
	/// re-test, and is shown otherwise once fc holds cards. BringToFront keeps it above the picture
	/// box that drawMe adds.
	/// </summary>
	private void setUpElms(int mode)
	{
		cboWasWrong.BringToFront();
		if(!isCheckingQuiz)
		{
			listBoxTally.Visible = false;
			if((fc != null && fc.getCardsSize() >0 ))
			{
				cboWasWrong.Visible = true;
			}
		}
		listBoxTally.Left = 14;
		listBoxTally.Top = 13;
		if(mode == FlashConstants.LANDSCAPE)
		{
			cboWasWrong.Top = 7;
			cboWasWrong.Left = 168;
			listBoxTally.Width = 288;
			listBoxTally.Height = 156;
			
		}else
		{
			cboWasWrong.Top = 9;
			listBoxTally.Width = 212;
			listBoxTally.Height = 212;
			cboWasWrong.Left = 142;
		}
		if(isCheckingQuiz)
		{
			listBoxTally.Visible = true;
			cboWasWrong.Visible = false;
		}else
		{
			listBoxTally.Visible = false;
		}

		if(isReTesting)
		{
			cboWasWrong.Visible = false;
		}
		
	}
		
#region Change Screen
	/// <summary>
	/// Returns ScreenMode's status string; mnuRotate_Click treats "DISP_CHANGE_BADMODE" as
	/// unsupported.
	/// </summary>
	private string changeScreen(int degrees)
	{
		return sm.ChangeMode(degrees);
	}
#endregion

#region Tab Buttons Handling

	private void mnuRotate_Click(object sender, System.EventArgs e)
	{
		try
		{
			// Checked means the screen is already rotated, so 0 degrees restores it; the result of
			// that call is not checked.
			if(mnuRotate.Checked)
			{
				this.changeScreen(0);
				mnuRotate.Checked = false;
				determineScreen();
			}else
			{
				string retVal = changeScreen(90);
				if(!retVal.Equals("DISP_CHANGE_BADMODE"))
				{
					mnuRotate.Checked = true;
					determineScreen();
				}else
				{
					MessageBox.Show("Sorry your device does not support this feature.", "Error", MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					mnuRotate.Enabled = false;
				}
			}
		}catch
		{
			MessageBox.Show("Sorry your device does not support this feature.", "Error", MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
			mnuRotate.Enabled = false;
		}
	}
#endregion

#region Touch Button Handling
	private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
	{
		// Index 0 is the separator button, so it does nothing.
		switch (toolBar1.Buttons.IndexOf(e.Button)) 
		{
			case 0:

				break;
			case 1: // < Previous
				// Image 4 marks Previous as the back button of the results view, so it leaves that
				// view instead of moving.
				if(btPrevious.ImageIndex== 4)
				{
					setToHomePage();
				}else
				{
					handleButtons(PREVIOUS);
				}
				break;
			case 2: // < Flip Card
				handleButtons(FLIPPED);
				break;
			case 3: // < Next
				handleButtons(NEXT);
				break;
			case 4: // < Start Over
				handleButtons(STARTOVER);
				break;
		}
	}

	/// <summary>
	/// Picks a card for random mode. It tries one random index in [0, count) and takes it if that
	/// card is not yet marked as shown; otherwise it takes the first unmarked card in order.
	/// Example: with 5 cards, drawing 3 when card 3 is marked but card 1 is not returns 1. Once
	/// every card is marked it returns -1, which handleButtons turns into 0.
	/// </summary>
	private int setUpRandomCount()
	{
		System.Random r = new System.Random();
		int max = fc.getCardsSize();
		int retVal = r.Next(0, max);
		Card c = fc.getCard(retVal + "");
		if(!c.isRandomShown())
		{
			c.setRandomShown(true);
			cardCounter = retVal;
		}else
		{
			retVal = -1;
			for(int i=0; i< max; i++)
			{
				Card c2 = fc.getCard(i + "");
				if(!c2.isRandomShown())
				{
					c2.setRandomShown(true);
					cardCounter = i;
					retVal = i;
					break;
				}
			}
		}
		return retVal;
	}
	/// <summary>
	/// Moves between cards and redraws. Next and Previous first save the checkbox as the current
	/// card's answer, and Start Over jumps to 0 without saving. Flip keeps the index, because the
	/// toggle button's Pushed state alone picks question or answer. In the demo, Next is refused
	/// once cardCounter is past 2, so only indexes 0 to 3 can be reached.
	/// </summary>
	private void handleButtons(int direction)
	{
		if(clsDemo.getDemo() && cardCounter > 2 && direction == NEXT)
		{
			MessageBox.Show("You are using a demo and there is a four card limit.", "Demo", MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
		}else
		{
			// During a re-test the answer is stored on the fcr card, not the fc card.
			Card c = fc.getCard(cardCounter.ToString());
			if(fcr != null && isReTesting)
				c = fcr.getCard(cardCounter.ToString());
			if(direction == NEXT)
			{
				handleResponse(c);
				cardCounter++;
			}else if(direction == PREVIOUS)
			{
				handleResponse(c);
				cardCounter--;
			}else if(direction == STARTOVER)
			{
				cardCounter = 0;
			}
			// Random mode replaces the stepped index for Next and Previous alike.
			if(isRandom && direction != FLIPPED && direction != STARTOVER)
			{
				cardCounter = setUpRandomCount();
			}
			if(fc != null)
			{
				// Out-of-range indexes wrap to 0: with 5 cards, Next from 4 gives 5 and then 0,
				// and Previous from 0 gives -1 and then 0. During a re-test the smaller fcr size
				// is checked as well.
				if(cardCounter >= fc.getCardsSize() || cardCounter <  0)
				{
					if(direction != FLIPPED)
						cardCounter = 0;
				}
			}
			if(fcr != null && isReTesting)
			{
				if(cardCounter >= fcr.getCardsSize() || cardCounter <  0)
				{
					if(direction != FLIPPED)
						cardCounter = 0;
				}
			}
			determineScreen();
		}
		
	}
#endregion
	private void determineScreen()
	{
		determineScreen(false);
	}
		
	/// <summary>
	/// Sets the shared FlashConstants.SCREEN_MODE from the screen bounds, which setUpText later
	/// passes to Utils.writeToScreen. Opening a file forces the card view even if results were
	/// showing. The results view draws the base bitmap and skips card text.
	/// </summary>
	private void determineScreen(bool isOpening)
	{
		if(Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
			FlashConstants.SCREEN_MODE = FlashConstants.LANDSCAPE;
		else
			FlashConstants.SCREEN_MODE = FlashConstants.PORTRAIT;
		if(isOpening)
		{
			isCheckingQuiz = false;
			if(FlashConstants.SCREEN_MODE == FlashConstants.LANDSCAPE)
			{
				mnuRotate.Checked = true;
				masterLength = FlashConstants.MAXLEN_LAND;
				drawMe(resLand, FlashConstants.screenHLand, FlashConstants.screenWLand, 90);
				setUpElms(FlashConstants.LANDSCAPE);
			}else{
				mnuRotate.Checked = false;
				masterLength = FlashConstants.MAXLEN_PORT;
				drawMe(resPort, FlashConstants.screenHPort, FlashConstants.screenWPort, 0);
				setUpElms(FlashConstants.PORTRAIT);
			}
		}else if(isCheckingQuiz)
		{
			if(FlashConstants.SCREEN_MODE == FlashConstants.LANDSCAPE)
			{
				mnuRotate.Checked = true;
				masterLength = FlashConstants.MAXLEN_LAND;
				drawMe(resLandBase, FlashConstants.screenHLand, FlashConstants.screenWLand, 90);
				setUpElms(FlashConstants.LANDSCAPE);
			}else{
				masterLength = FlashConstants.MAXLEN_PORT;
				drawMe(resPortBase, FlashConstants.screenHPort, FlashConstants.screenWPort, 0);
				setUpElms(FlashConstants.PORTRAIT);
			}
		}else
		{
			if(FlashConstants.SCREEN_MODE == FlashConstants.LANDSCAPE)
			{
				mnuRotate.Checked = true;
				masterLength = FlashConstants.MAXLEN_LAND;
				drawMe(resLand, FlashConstants.screenHLand, FlashConstants.screenWLand, 90);
				setUpElms(FlashConstants.LANDSCAPE);
			}else{
				drawMe(resPort, FlashConstants.screenHPort, FlashConstants.screenWPort, 0);
				masterLength = FlashConstants.MAXLEN_PORT;
				setUpElms(FlashConstants.PORTRAIT);
			}
		}
		// Text is only drawn in the card view and once fc exists, which lets the Resize raised
		// during Form1_Load pass.
		if(!isCheckingQuiz && fc != null)
			setUpText(fc.getCard(cardCounter.ToString()));
	}
		
	private void mnuOpen_Click(object sender, System.EventArgs e)
	{
		try
		{
			DialogResult dr = openFileDialog1.ShowDialog();
			if(dr != DialogResult.Cancel)
			{
				string fileName = openFileDialog1.FileName;
				// .txt and .hc go to the text reader and any other extension to populateCards. The
				// match is case-sensitive.
				if(fileName.EndsWith(".txt") ||fileName.EndsWith(".hc"))
				{
					fc = dao.populateTxtCards(fileName);
				}else
				{
					fc = dao.populateCards(fileName);
				}
				// resetDisabled clears isReTesting before the redraw, so setUpText reads the new
				// fc and not a leftover fcr; releaseDisabled then enables the controls.
				cardCounter = 0;
				resetDisabled();
				determineScreen(true);
				releaseDisabled();
			}
			
		}catch(Exception ex)
		{
			MessageBox.Show("It appears as if the file you are trying to import is does not conform to the import standards. (" + ex.ToString() + ")"
				, "Error", MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
		}
	}
	
	private void mnuExit_Click(object sender, System.EventArgs e)
	{
		Application.Exit();
	}

	private void mnuSave_Click(object sender, System.EventArgs e)
	{
		DialogResult dr = saveFileDialog1.ShowDialog();
		if(dr != DialogResult.Cancel)
		{
			string fileName = saveFileDialog1.FileName;
			dao.xmlCreate(fileName);
		}
	}

	private void mnuAbout_Click(object sender, System.EventArgs e)
	{
		MessageBox.Show(clsDemo.getAbout(), "About", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
	}

	private void mnuEditNew_Click(object sender, System.EventArgs e)
	{
		openCreate(false);
		determineScreen();
	}

	/// <summary>
	/// Picks the index handed to EditForm: the card count, which is the next free index, for a new
	/// card, or the current index for an edit. If getCardsSize throws, it falls back to
	/// cardCounter. Show returns at once, so the caller's redraw runs before the edit is done; the
	/// focus handler redraws again later.
	/// </summary>
	private void openCreate(bool isNew)
		{
			int x;
			try
			{
				x = fc.getCardsSize();
				if(!isNew)
				{
					x = cardCounter;
				}
			}catch
			{
				x = cardCounter;
			}
			ef = new EditForm(x, isNew);
			ef.Show();
		}
#region Form Drawing
	private void drawMe(string res, int height, int width, int degrees)
	{
		// Utils.drawMe takes pbMain by reference, and the box it returns is added to the form's
		// controls.
		PictureBox pb = Utils.drawMe(ref pbMain, res, height, width, degrees);
		Controls.Add(pb);
	}
#endregion
	private void populateResults()
	{
		fc.populateListBox(ref listBoxTally);
	}
		
	/// <summary>
	/// Refills the tally list and redraws. In the results view, Next, Flip and Start Over are
	/// disabled and re-testing is offered; otherwise all three are enabled again. Previous is set
	/// by the callers.
	/// </summary>
	private void returnFromResults()
	{
		listBoxTally.Items.Clear();
		populateResults();
		if(isCheckingQuiz)
		{
			btNext.Enabled = false;
			btFlipCard.Enabled = false;
			btStartOver.Enabled = false;
			mnuRetest.Enabled = true;
		}else
		{
			btNext.Enabled = true;
			btFlipCard.Enabled = true;
			btStartOver.Enabled = true;
		}
		determineScreen();
	}
	private void mnuResults_Click(object sender, System.EventArgs e)
	{
		isCheckingQuiz = true;
		returnFromResults();
		btPrevious.ImageIndex = 4;
		btPrevious.Enabled = true;
	}

	/// <summary>
	/// Random mode disables the Previous button, since stepping back has no meaning for random
	/// picks.
	/// </summary>
	private void checkRandom()
	{
		if(isRandom)
		{
			mnuRandom.Checked = false;
			isRandom = false;
			// Previous is turned back on only when there are cards to step through.
			if(fc.getCardsSize() > 0)
			{
				btPrevious.Enabled = true;
			}
		}else
		{
			mnuRandom.Checked = true;
			isRandom = true;
			btPrevious.Enabled = false;
		}
	}
	private void mnuRandom_Click(object sender, System.EventArgs e)
	{
		checkRandom();
	}

	private void mnuNormal_Click(object sender, System.EventArgs e)
	{
		// The six font items act as a radio group: each handler checks only itself, sets the Utils
		// font size and redraws.
		mnuNormal.Checked = true;
		mnuSmall.Checked = false;
		mnuSmallest.Checked = false;
		mnuSmaller.Checked = false;
		mnuBig.Checked = false;
		mnuBiggest.Checked = false;
		Utils.setFontSize(FlashConstants.FONT_SIZE_10);
		determineScreen();
	}

	private void mnuSmall_Click(object sender, System.EventArgs e)
	{
		mnuNormal.Checked = false;
		mnuSmall.Checked = true;
		mnuSmaller.Checked = false;
		mnuSmallest.Checked = false;
		mnuBig.Checked = false;
		mnuBiggest.Checked = false;
		Utils.setFontSize(FlashConstants.FONT_SIZE_9);
		determineScreen();
	}

	private void mnuSmaller_Click(object sender, System.EventArgs e)
	{
		mnuNormal.Checked = false;
		mnuSmall.Checked = false;
		mnuSmaller.Checked = true;
		mnuSmallest.Checked = false;
		mnuBig.Checked = false;
		mnuBiggest.Checked = false;
		Utils.setFontSize(FlashConstants.FONT_SIZE_8);
		determineScreen();
	}

	private void mnuSmallest_Click(object sender, System.EventArgs e)
	{
		mnuNormal.Checked = false;
		mnuSmall.Checked = false;
		mnuSmaller.Checked = false;
		mnuSmallest.Checked = true;
		mnuBig.Checked = false;
		mnuBiggest.Checked = false;
		Utils.setFontSize(FlashConstants.FONT_SIZE_7);
		determineScreen();
	}
		
	private void mnuBig_Click(object sender, System.EventArgs e)
	{
		mnuNormal.Checked = false;
		mnuSmall.Checked = false;
		mnuSmallest.Checked = false;
		mnuSmaller.Checked = false;
		mnuBig.Checked = true;
		mnuBiggest.Checked = false;
		Utils.setFontSize(FlashConstants.FONT_SIZE_11);
		determineScreen();
	}

	private void mnuBiggest_Click(object sender, System.EventArgs e)
	{
		mnuNormal.Checked = false;
		mnuSmall.Checked = false;
		mnuSmallest.Checked = false;
		mnuSmaller.Checked = false;
		mnuBig.Checked = false;
		mnuBiggest.Checked = true;
		Utils.setFontSize(FlashConstants.FONT_SIZE_12);
		determineScreen();
	}

	private void setUpText(Card card)
	{
		try
		{
			// During a re-test the passed card is ignored and the fcr card at cardCounter is
			// shown.
			if(fcr != null && isReTesting)
				card = fcr.getCard(cardCounter.ToString());
			string str ="";
			string s2 = "";
			int cardNumber = card.getCardNumber();
			string cardTitle = "";
			if(btFlipCard.Pushed)
			{
				str = card.getAnswer();
				s2 = Utils.addBreaks(str,masterLength);
				cardTitle = "Answer " + cardNumber;
				
				// An empty image path means no picture for that side of the card.
				if(card.getImg() != null && !card.getImg().getAPath().Equals(""))
				{
					Utils.setImage(card.getImg().getAPath(), ref pbMain);
				}
			}else{
				str = card.getQuestion();		
				s2 = Utils.addBreaks(str,masterLength);
				cardTitle = "Question " + cardNumber;
				if( card.getImg() != null && !card.getImg().getQPath().Equals(""))
				{
					Utils.setImage(card.getImg().getQPath(), ref pbMain);
				}
			}
			// The total is always fc's card count, even during a re-test. Any exception is
			// swallowed, leaving the picture as drawn so far.
			Utils.writeToScreen(s2, cardTitle, ref pbMain, Utils.getFontSize(), fc.getCardsSize(), FlashConstants.SCREEN_MODE);
		}catch
		{
		}
	}
		
	private void handleResponse(Card card)
	{
		// An unchecked box counts as correct.
		bool isCorrect = true;
		if(cboWasWrong.Checked)
		{
			isCorrect = false;
		}
		if(card != null)
			card.setResponse(isCorrect);
		// Re-test answers update only the card, so the deck totals shown in results reflect the
		// first pass.
		if(!isReTesting)
		{
			if(isCorrect)
				fc.setCorrect(isCorrect);
			else
				fc.setWrong(isCorrect);
		}
		// Cleared so each card starts unmarked.
		cboWasWrong.Checked = false;
	}

	private void mnuNewCard_Click(object sender, System.EventArgs e)
	{
		openCreate(true);
		determineScreen();

		// Controls are unlocked only when fc exists; random mode then turns Previous off again, as
		// checkRandom does.
		if(fc != null)
		{
			releaseDisabled();
		}
		if(isRandom)
		{
			btPrevious.Enabled = false;
		}
	}
	/// <summary>
	/// Leaves the results view and re-test mode, puts the normal icon back on Previous, and redraws
	/// the current card.
	/// </summary>
	private void setToHomePage()
	{
		btPrevious.ImageIndex = 0;
		isCheckingQuiz = false;
		isReTesting = false;
		mnuRetest.Enabled = false;
		mnuRetest.Checked = false;
		returnFromResults();
		if(isRandom)
			btPrevious.Enabled = false;
	}
	private void mnuRetest_Click(object sender, System.EventArgs e)
	{
		if(mnuRetest.Checked)
		{
			mnuRetest.Checked = false;
			mnuRetest.Enabled = false;
			isReTesting = false;
			fcr = null;
			
			mnuRandom.Enabled = true;
			mnuRandom.Checked = false;
			btPrevious.Enabled = true;
		}else
		{
			mnuRetest.Checked = true;
			// Random is switched off and locked, because random picks index fc while the re-test
			// reads fcr at the same cardCounter.
			mnuRandom.Enabled = false;
			mnuRandom.Checked = false;
			isRandom = false;
			btPrevious.Enabled = true;
			isCheckingQuiz = false;
			isReTesting = true;
			// The re-test starts at its first card and leaves the results view through
			// returnFromResults.
			cardCounter = 0;
			fcr = dao.populateRetest();
			returnFromResults();
			btPrevious.ImageIndex = 0;
		}
	}
	
	private void mnuClear_Click(object sender, System.EventArgs e)
	{
		// FlashCard.instance(true) replaces the deck. The redraw runs before resetDisabled, which
		// then locks everything that needs cards.
		fc = FlashCard.instance(true);
		cardCounter = 0;
		determineScreen();
		resetDisabled();
	}
	
	private void resetDisabled()
	{
		cboWasWrong.Visible = false;
		mnuFontSize.Enabled = false;
		
		btFlipCard.Enabled = false;
		btNext.Enabled = false;
		btPrevious.Enabled = false;
		btStartOver.Enabled = false;
		
		mnuResults.Enabled = false;
		mnuEditNew.Enabled = false;
		mnuSave.Enabled = false;
		mnuClear.Enabled = false;
		mnuRetest.Enabled = false;
		mnuRetest.Checked = false;
		isCheckingQuiz = false;
		isReTesting = false;
		mnuClearResults.Enabled = false;
		mnuRandom.Enabled = false;
	}

	/// <summary>
	/// Unlocks the card controls after a deck exists. Re-test stays off here; only
	/// returnFromResults enables it, from the results view.
	/// </summary>
	private void releaseDisabled()
	{
		cboWasWrong.Visible = true;
		mnuFontSize.Enabled = true;
		
		btFlipCard.Enabled = true;
		btNext.Enabled = true;
		btPrevious.Enabled = true;
		btStartOver.Enabled = true;
		
		mnuResults.Enabled = true;
		mnuEditNew.Enabled = true;
		mnuSave.Enabled = true;
		mnuClear.Enabled = true;
		mnuClearResults.Enabled = true;
		mnuRandom.Enabled = true;
	}
	
		private void mnuClearResults_Click(object sender, System.EventArgs e)
		{
			// Wipes the stored answers and returns to the card view with re-test off.
			fc.clearResults();
			isCheckingQuiz = false;
			isReTesting = false;
			mnuRetest.Enabled = false;
			mnuRetest.Checked = false;
			returnFromResults();
		}

#region On Focus Stuff
		/// <summary>
		/// Wired to both GotFocus and Activated, so it can run twice. Each time, fc is replaced
		/// with FlashCard.instance(false) and the form is redrawn, which brings in changes made
		/// while EditForm had focus.
		/// </summary>
		private void Form1_GotFocus(object sender, System.EventArgs e)
		{
			fc = FlashCard.instance(false);
			determineScreen();	
		}
#endregion

	}
}
