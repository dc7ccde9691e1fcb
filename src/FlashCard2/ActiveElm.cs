/*
 * Keeps the TextBox currently chosen for editing, plus a selected-text string and a stored
 * clipboard string, so shared edit commands can act on one box. setActive must be called before
 * paste, which reads the system clipboard rather than the stored string.
 */
using System;


using System.Windows.Forms;
using System.Xml.Serialization;


namespace FlashCard2
{
	/// <summary>
	/// Summary description for ActiveElm.
	/// </summary>
	public class ActiveElm
	{
			private TextBox tb;
			private string clipboardtext="";
			private string selected="";
			public ActiveElm()
			{
				
			}
				public TextBox getActive()
				{
					return tb;
				}
				public void setActive(TextBox tb)
				{
					this.tb=tb;
				
				}
				public void setSelectedText(String selected)
				{
					this.selected=selected;
				}
				public string getSelectedText()
				{
				
				return selected;
				
				}
				public void paste()
				{
				 // Any failure, including paste before any box was set (tb still null), ends in
				 // the message below instead of an exception.
				 try
				 {
				 TextBox active=getActive();
				// Inserts at the caret without removing selected text: Text "abc", SelectionStart
				// 1, clipboard "X" gives "aXbc".
				active.Text=active.Text.Insert(active.SelectionStart,OpenNETCF.WinAPI.Core.GetClipboardText());
				
				}catch
						{
			MessageBox.Show("Sorry you can not paste here.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}
				}
				
				public string getClipboard()
				{
					return clipboardtext;
				}
				
				public void setClipboard(string clipboardtext)
				{
					this.clipboardtext=clipboardtext;
				}
				
			
	}
}
