/*
 * Passes each window message first to BeforeIconMessageEvent, which can return true to stop it.
 * Otherwise the default handling runs and then AfterIconMessageEvent receives the message.
 */
using Microsoft.WindowsCE.Forms;

namespace OpenNETCF.WinAPI
{
	internal sealed class TrayIconMessageWindow : MessageWindow
	{
		public event BeforeIconMessageEventHandler BeforeIconMessageEvent;
		public event AfterIconMessageEventHandler AfterIconMessageEvent;

		public TrayIconMessageWindow()
		{
		}
		protected override void WndProc(ref Message m)
		{
			bool handled = false;
			if(BeforeIconMessageEvent != null) 
				handled = BeforeIconMessageEvent(ref m);
			if(handled)
				return;
			base.WndProc (ref m);
			if(AfterIconMessageEvent != null)
				AfterIconMessageEvent(ref m);
		}
	}
}
