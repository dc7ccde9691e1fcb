/*
 * Holds a 14-byte bitmap file header as a raw buffer. Each property reads or writes its bytes at a
 * fixed offset in platform byte order, and Data returns that same buffer.
 */
using System;

namespace OpenNETCF.WinAPI
{
	public class BITMAPFILEHEADER
	{
		/*		Size		
				bfType	2	
				bfSize	4	
				bfReserved1	2	
				bfReserved2	2	
				bfOffBits	4	*/
		byte[] data;

		public BITMAPFILEHEADER()
		{
			data = new byte[14];
		}

		public ushort bfType
		{
			get{return BitConverter.ToUInt16(data, 0);}
			set{BitConverter.GetBytes(value).CopyTo(data, 0);}
 
		}
		public uint bfSize
		{
			get{return BitConverter.ToUInt32(data, 2);}
			set{BitConverter.GetBytes(value).CopyTo(data, 2);}

		}
		public uint bfOffBits
		{
			get{return BitConverter.ToUInt32(data, 10);}
			set{BitConverter.GetBytes(value).CopyTo(data, 10);}
		}

		public byte[] Data{get{return data;}}

	}
}
