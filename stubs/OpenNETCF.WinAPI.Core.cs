// Replacement for the parts of the OpenNETCF library that the program calls and that are not in
// src/: the real library calls Windows CE's coredll, which the desktop lacks. The clipboard goes
// through Windows Forms' Clipboard and local memory through Marshal.
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;

namespace OpenNETCF.WinAPI
{
	public delegate bool BeforeIconMessageEventHandler(ref Message m);
	public delegate void AfterIconMessageEventHandler(ref Message m);

	public class Core
	{
		public enum MemoryAllocFlags
		{
			LMEM_ZEROINIT = 0x0040
		}

		public static string GetClipboardText()
		{
			return System.Windows.Forms.Clipboard.GetText();
		}

		public static void SetClipboardText(string text)
		{
			System.Windows.Forms.Clipboard.SetDataObject(text, true);
		}

		public static IntPtr LocalAlloc(MemoryAllocFlags flags, uint bytes)
		{
			IntPtr ptr = Marshal.AllocHGlobal((int)bytes);
			if ((flags & MemoryAllocFlags.LMEM_ZEROINIT) != 0)
				Marshal.Copy(new byte[bytes], 0, ptr, (int)bytes);
			return ptr;
		}

		public static void LocalFree(IntPtr ptr)
		{
			Marshal.FreeHGlobal(ptr);
		}
	}
}
