using System;
using System.Runtime.ConstrainedExecution;

namespace OpenNETCF.WinAPI
{
	#region Structs
	/// <summary>
	/// A PROCESS_INFORMATION structure is returned after a process is created with CreateProcess.
	/// <remarks>If you do not need information about the new process or its primary thread, close each handle immediately after CreateProcess returns. Otherwise, close the hProcess and hThread handles when they are no longer needed. Closing the handles does not automatically terminate the associated process or thread. One way to determine that a process has terminated is to use the wait functions to wait for the process handle to be signaled</remarks>
	/// </summary>
	internal sealed class PROCESS_INFORMATION 
	{
		/// <summary>
		/// Process Handle
		/// </summary>
		public IntPtr hProcess = IntPtr.Zero;
		/// <summary>
		/// Thread Handle
		/// </summary>
		public IntPtr hThread = IntPtr.Zero; 
		/// <summary>
		/// Process ID
		/// </summary>
		public Int32 dwProcessID = 0; 
		/// <summary>
		/// Thread ID
		/// </summary>
		public Int32 dwThreadID = 0;
	}
	#endregion // Structs
}
