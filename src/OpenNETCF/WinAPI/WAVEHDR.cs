/*
 * Copies a byte array into a zero-initialized unmanaged block from LocalAlloc and records its
 * length. The finalizer frees the block, so the memory lasts as long as this object.
 */
using System;
using System.Runtime.InteropServices;

namespace OpenNETCF.WinAPI
{
	public class WAVEHDR
	{
		private const uint WF_OFFSET_DATA = 0x0000002C;
		public const uint WF_HEADER_SIZE = 0x0000002C;

    private IntPtr lpData=IntPtr.Zero;
    private uint dwBufferLength=0;
    private IntPtr lpNext=IntPtr.Zero; //reserved MUST BE NULL	
    
    public WAVEHDR( byte[] dataBuffer)
		{
      this.dwBufferLength =(uint)dataBuffer.Length;
			
      this.lpData = Core.LocalAlloc(Core.MemoryAllocFlags.LMEM_ZEROINIT,
        (uint)dataBuffer.Length);
      Marshal.Copy(dataBuffer,0,this.lpData,dataBuffer.Length);

		}

    ~WAVEHDR()
    {
      Core.LocalFree(this.lpData);
    }

	}
}
