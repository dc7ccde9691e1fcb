/*
 * Holds a 40-byte bitmap info header in a raw buffer. Each property maps to a fixed offset through
 * BitConverter, and Data returns the buffer itself.
 */
using System;

namespace OpenNETCF.WinAPI
{
	public class BITMAPINFOHEADER
	{
		byte[] data;
		public BITMAPINFOHEADER()
		{
			data = new byte[40];
		}

		public uint biSize
		{
			get{return BitConverter.ToUInt32(data, 0);}
			set{BitConverter.GetBytes(value).CopyTo(data, 0);}
		}
		public int biWidth
		{
			get{return BitConverter.ToInt32(data, 4);}
			set{BitConverter.GetBytes(value).CopyTo(data, 4);}

		}
		public int biHeight
		{
			get{return BitConverter.ToInt32(data, 8);}
			set{BitConverter.GetBytes(value).CopyTo(data, 8);}

		}
		/// <summary>
		/// Exposed as a uint but stored in two bytes at offset 12. The setter casts to ushort, so
		/// 65537 reads back as 1.
		/// </summary>
		public uint biPlanes
		{
			get{return BitConverter.ToUInt16(data, 12);}
			set{BitConverter.GetBytes((ushort)value).CopyTo(data, 12);}

		}
		/// <summary>
		/// Uses the same two-byte layout at offset 14, so a value such as 24 fits but anything
		/// above 65535 wraps.
		/// </summary>
		public uint biBitCount
		{
			get{return BitConverter.ToUInt16(data, 14);}
			set{BitConverter.GetBytes((ushort)value).CopyTo(data, 14);}

		}
		public uint biCompression
		{
			get{return BitConverter.ToUInt32(data, 16);}
			set{BitConverter.GetBytes(value).CopyTo(data, 16);}

		}
		public int biSizeImage
		{
			get{return BitConverter.ToInt32(data, 20);}
			set{BitConverter.GetBytes(value).CopyTo(data, 20);}

		}
		public int biXPelsPerMeter
		{
			get{return BitConverter.ToInt32(data, 24);}
			set{BitConverter.GetBytes(value).CopyTo(data, 24);}

		}
		public int biYPelsPerMeter
		{
			get{return BitConverter.ToInt32(data, 28);}
			set{BitConverter.GetBytes(value).CopyTo(data, 28);}

		}
		public uint biClrUsed
		{
			get{return BitConverter.ToUInt32(data, 32);}
			set{BitConverter.GetBytes(value).CopyTo(data, 32);}

		}
		public uint biClrImportant
		{
			get{return BitConverter.ToUInt32(data, 36);}
			set{BitConverter.GetBytes(value).CopyTo(data, 36);}

		}

		public byte[] Data{get{return data;}}
	}
}
