using System;
using System.Runtime.ConstrainedExecution;

namespace OpenNETCF.WinAPI
{
	#region Structs
	/// <summary>
	/// create an object or open a file. It can be used to start an application or to invoke an associated application (such as to open an.htmHTML file with its associated Web browser). For more information, see ShellExecuteEx in the Microsoft Platform SDK on MSDN Online.
	/// </summary>
	internal sealed class SHELLEXECUTEEX 
	{
		/// <summary>
		/// There are 15 fields of 4 bytes each on 32-bit Windows CE: 15 × 4 = 60. Field order must
		/// match the native structure.
		/// </summary>
		public uint cbSize = 60; //sizeof this struct in WinCE
		public uint fMask = 0;
		public IntPtr hwnd = IntPtr.Zero;
		public IntPtr lpVerb = IntPtr.Zero;
		public IntPtr lpFile = IntPtr.Zero;
		public IntPtr lpParameters = IntPtr.Zero;
		public IntPtr lpDirectory = IntPtr.Zero;
		public int nShow = 0;
		public IntPtr hInstApp = IntPtr.Zero;
		public IntPtr lpIDList = IntPtr.Zero;
		public IntPtr lpClass = IntPtr.Zero;
		public IntPtr hkeyClass = IntPtr.Zero;
		public uint dwHotKey = 0;
		public IntPtr hIcon = IntPtr.Zero;
		public IntPtr hProcess = IntPtr.Zero;
	}
	#endregion
}
