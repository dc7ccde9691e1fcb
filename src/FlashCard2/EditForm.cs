/*
 * Lets the user edit one card from the shared FlashCard store or append new ones. On load the form
 * fetches the card stored under cardIndex and shows its question and answer in two text boxes.
 * Toolbar buttons then hide the form, clear the boxes, write the texts back into that card, or
 * append a new card through DAO. Each focus handler records its box in ActiveElm, which the cut,
 * copy, paste and select-all items act on. Resize sets whatMode from the screen shape, and the
 * input panel handler uses whatMode to shift controls in landscape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.WinAPI;

namespace FlashCard2
{
	public class EditForm : System.Windows.Forms.Form
	{
	  private const int LANDSCAPE=0;
		private const int PORTRAIT=1;
	  private System.Windows.Forms.PictureBox pictureBox1;  
		private System.Windows.Forms.MainMenu mainMenu1;
		private ActiveElm ae;
		private Microsoft.WindowsCE.Forms.InputPanel ip;
		private ScreenOrientation.ScreenMode sm;
		private DAO dao;
		private Card card;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuCut;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuPaste;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnucnxtPaste;
		private System.Windows.Forms.MenuItem mnuSelectAll;
    private System.Windows.Forms.ToolBar toolBar1;
    private System.Windows.Forms.ToolBarButton tbbMainScreen;
    private System.Windows.Forms.ToolBarButton tbbClear;
    private System.Windows.Forms.ToolBarButton tbbSaveCard;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ToolBarButton tbbSep;
    private System.Windows.Forms.ImageList imageList2;
		/// <summary>
		/// Set when the answer box gains focus. The landscape input panel handler uses it to shift
		/// the controls once and then clears it.
		/// </summary>
		private bool isIP=false;		
	  protected System.Windows.Forms.TextBox txtEditQ;
    protected System.Windows.Forms.TextBox txtEditA;
	  private int whatMode=PORTRAIT;	
    private int cardIndex=1;
    private bool isNew=false;
    private System.Windows.Forms.ToolBarButton tbbCreateNew;
		private string resLandBase="FlashCard3._0.base.bmp";
		private string resPortBase="FlashCard3._0.baseP.bmp";
		
		/// <summary>
		/// cardIndex is the store key of the card to edit.
		/// </summary>
		public EditForm(int cardIndex, bool isNew)
		{
		  this.isNew=isNew;
		  this.cardIndex = cardIndex;
			InitializeComponent();
		  ae = new ActiveElm();		 
			sm = new ScreenOrientation.ScreenMode();
			dao = new DAO();
      SetToolBar();
		}

    protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditForm));
      this.txtEditQ = new System.Windows.Forms.TextBox();
      this.contextMenu1 = new System.Windows.Forms.ContextMenu();
      this.mnucnxtPaste = new System.Windows.Forms.MenuItem();
      this.mnuSelectAll = new System.Windows.Forms.MenuItem();
      this.txtEditA = new System.Windows.Forms.TextBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.mnuCut = new System.Windows.Forms.MenuItem();
      this.mnuCopy = new System.Windows.Forms.MenuItem();
      this.mnuPaste = new System.Windows.Forms.MenuItem();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.toolBar1 = new System.Windows.Forms.ToolBar();
      this.tbbSep = new System.Windows.Forms.ToolBarButton();
      this.tbbMainScreen = new System.Windows.Forms.ToolBarButton();
      this.tbbClear = new System.Windows.Forms.ToolBarButton();
      this.tbbSaveCard = new System.Windows.Forms.ToolBarButton();
      this.tbbCreateNew = new System.Windows.Forms.ToolBarButton();
      this.imageList1 = new System.Windows.Forms.ImageList();
      this.imageList2 = new System.Windows.Forms.ImageList();
      // 
      // txtEditQ
      // 
      this.txtEditQ.ContextMenu = this.contextMenu1;
      this.txtEditQ.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.txtEditQ.Location = new System.Drawing.Point(14, 28);
      this.txtEditQ.Multiline = true;
      this.txtEditQ.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtEditQ.Size = new System.Drawing.Size(208, 40);
      this.txtEditQ.Text = "";
      this.txtEditQ.GotFocus += new System.EventHandler(this.txtEditQ_GotFocus);
      // 
      // contextMenu1
      // 
      this.contextMenu1.MenuItems.Add(this.mnucnxtPaste);
      this.contextMenu1.MenuItems.Add(this.mnuSelectAll);
      // 
      // mnucnxtPaste
      // 
      this.mnucnxtPaste.Text = "Paste";
      this.mnucnxtPaste.Click += new System.EventHandler(this.mnucnxtPaste_Click);
      // 
      // mnuSelectAll
      // 
      this.mnuSelectAll.Text = "Select All";
      this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
      // 
      // txtEditA
      // 
      this.txtEditA.ContextMenu = this.contextMenu1;
      this.txtEditA.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.txtEditA.Location = new System.Drawing.Point(14, 96);
      this.txtEditA.Multiline = true;
      this.txtEditA.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtEditA.Size = new System.Drawing.Size(208, 40);
      this.txtEditA.Text = "";
      this.txtEditA.GotFocus += new System.EventHandler(this.txtEditA_GotFocus);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Size = new System.Drawing.Size(240, 268);
      this.pictureBox1.Visible = false;
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.Add(this.menuItem1);
      // 
      // menuItem1
      // 
      this.menuItem1.MenuItems.Add(this.mnuCut);
      this.menuItem1.MenuItems.Add(this.mnuCopy);
      this.menuItem1.MenuItems.Add(this.mnuPaste);
      this.menuItem1.Text = "Edit";
      // 
      // mnuCut
      // 
      this.mnuCut.Text = "Cut";
      this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
      // 
      // mnuCopy
      // 
      this.mnuCopy.Text = "Copy";
      this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
      // 
      // mnuPaste
      // 
      this.mnuPaste.Text = "Paste";
      this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.FileName = "doc1";
      this.saveFileDialog1.Filter = "XML File (*.xml)|*.xml";
      // 
      // toolBar1
      // 
      this.toolBar1.Buttons.Add(this.tbbSep);
      this.toolBar1.Buttons.Add(this.tbbMainScreen);
      this.toolBar1.Buttons.Add(this.tbbClear);
      this.toolBar1.Buttons.Add(this.tbbSaveCard);
      this.toolBar1.Buttons.Add(this.tbbCreateNew);
      this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
      // 
      // tbbSep
      // 
      this.tbbSep.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
      // 
      // imageList1
      // 
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
      this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
      this.imageList1.ImageSize = new System.Drawing.Size(21, 14);
      // 
      // imageList2
      // 
      this.imageList2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
      this.imageList2.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
      this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
      // 
      // EditForm
      // 
      this.ClientSize = new System.Drawing.Size(286, 293);
      this.Controls.Add(this.txtEditA);
      this.Controls.Add(this.txtEditQ);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.toolBar1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Menu = this.mainMenu1;
      this.Text = "FlashCard 101";
      this.Resize += new System.EventHandler(this.EditForm_Resize);
      this.Load += new System.EventHandler(this.EditForm_Load);

    }
		

	  private void EditForm_Load(object sender, System.EventArgs e)
		{
		  ip=new Microsoft.WindowsCE.Forms.InputPanel();
		  ip.EnabledChanged+=new EventHandler(inputPanel_EnabledChanged);

			FlashCard nC=FlashCard.instance(false);
			if (nC != null)
			{
				try{
					// If the lookup or getCard throws, the error is ignored and card stays null,
					// so saveCard shows its warning instead of saving.
					card = nC.getCard(cardIndex.ToString());
					txtEditA.Text = card.getAnswer();
					txtEditQ.Text = card.getQuestion();
				}
				catch
				{
				}
			}
      // A form for a new card can only create, and a form for an existing card can only save.
      if (isNew)
			{
				tbbSaveCard.Enabled = false;
			}
      else
			{
				tbbCreateNew.Enabled = false;
			}

		}

	  private void inputPanel_EnabledChanged(object sender,EventArgs e)
	  {
	    // The layout changes only in landscape; in portrait this handler does nothing.
	    if (whatMode==LANDSCAPE)
	    {
	      if (ip.Enabled && isIP)
	      {
		      // For example, a panel 80 pixels high lifts the picture by 70, and the answer box
		      // moves up to the question box's row.
		      pictureBox1.Top = pictureBox1.Top-(ip.Bounds.Height-10);
		      txtEditA.Top = 28;
		      isIP=false;
	      }
	      else
	      {
		      // Any other change, including the panel closing, puts the picture and both boxes
		      // back at their starting positions.
		      pictureBox1.Top=0;
		      txtEditA.Top = 96;
					txtEditQ.Top = 28;					
	      }
	    }
	  }

	  private void menuItem2_Click(object sender, System.EventArgs e)
	  {
	    Application.Exit();
	  }

		private void saveCard()
		{
			// card is set only when the load found it, so null here means there is nothing to
			// write into.
			if (card != null)
			{
				card.setQuestion(txtEditQ.Text);
				card.setAnswer(txtEditA.Text);            
				txtEditA.Text="";
				txtEditQ.Text="";
				this.Hide();
			}
			else
			{
				MessageBox.Show("There was an error saving. Try to create a new card first.","Error",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}

    private void createNew()
    {
      dao.createNewCard(txtEditA.Text,txtEditQ.Text);
      txtEditQ.Text="";
      txtEditA.Text="";
      // The text boxes are already cleared, so the form is ready for the next card to be entered.
      cardIndex++;
    }

    private void clearField()
    {
      txtEditA.Text="";
      txtEditQ.Text="";
    }

		private void mnuCut_Click(object sender, System.EventArgs e)
		{
			try{
				TextBox txt = ae.getActive();
				Core.SetClipboardText(txt.SelectedText);
				txt.Text=txt.Text.Remove(txt.SelectionStart,txt.SelectionLength);
			}
			catch
			{
				MessageBox.Show("You can not cut that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				TextBox txt = ae.getActive();
				Core.SetClipboardText(txt.SelectedText);
			}
			catch
			{
				MessageBox.Show("You can not copy that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			try
			{
				ae.paste();
			}
			catch
			{
				MessageBox.Show("You can not paste that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void mnucnxtPaste_Click(object sender, System.EventArgs e)
		{
			try{
				ae.paste();
			}
			catch
			{
				MessageBox.Show("You can not paste that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void mnuSelectAll_Click(object sender, System.EventArgs e)
		{
			TextBox txt = ae.getActive();
			txt.SelectAll();
		}
		
    private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      // The cases start at 1 because button 0 is the separator. Adding or reordering buttons
      // changes which action each index runs.
      switch (toolBar1.Buttons.IndexOf(e.Button))
      {
        case 1:{
            this.Hide();
            break;
          }
        case 2:
          {
            clearField();
            break;
          }
        case 3:
          {
            saveCard();
            break;
          }
        case 4://Create New
          {
            createNew();
            break;
          }
      }

    }

    private void SetToolBar()
    {
      this.toolBar1.ImageList = this.imageList1;
      this.tbbMainScreen.ImageIndex = 0;
      this.tbbClear.ImageIndex = 1;
      this.tbbSaveCard.ImageIndex = 2;
      // Create New and Save share image 2, and only one of the two is enabled on each form.
      this.tbbCreateNew.ImageIndex = 2;
    }
    private void txtEditA_GotFocus(object sender, System.EventArgs e)
    {
      isIP = true;
      // Turning the panel off first makes the next line a real change. EnabledChanged then fires
      // with isIP set, even if the panel was already up.
      if (ip.Enabled){ip.Enabled=false;}
      ip.Enabled=true;
      ae.setActive(txtEditA);
    }
    private void txtEditQ_GotFocus(object sender, System.EventArgs e)
    {
      // isIP is not set here, so the landscape shift does not run for the question box.
      ip.Enabled=true;
      ae.setActive(this.txtEditQ);
    }

	  private void landscapeMode()
	  {		
		  setUpElms(LANDSCAPE);
	  }

	  private void portraitMode()
	  {		
		  setUpElms(PORTRAIT);
	  }

    private void setUpElms(int mode)
    {
		  if (mode==LANDSCAPE)
		  {
		    this.txtEditA.Width = 274;
		    this.txtEditQ.Width =274;
				drawMe(resLandBase,FlashConstants.screenHLand,FlashConstants.screenWLand,90);
		  }
		  else
		  {
			  this.txtEditA.Width = 208;
			  this.txtEditQ.Width = 208;
				drawMe(resPortBase,FlashConstants.screenHPort,FlashConstants.screenWPort,0);
			}
		}

		private void drawMe(string res,int height,int width,int degrees)
		{
			PictureBox pb = Utils.drawMe(ref pictureBox1, res,height,width,degrees);
			this.Controls.Add(pb);
		}

		private void EditForm_Resize(object sender, System.EventArgs e)
		{
		  // Chooses the layout from the primary screen's bounds, not from the form's size.
		  if (Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height)
		  {
			  whatMode=LANDSCAPE;
			  landscapeMode();
		  }
		  else 
		  {
			  whatMode = PORTRAIT;
			  portraitMode();
		  }
		}
	}
}
