/*
 * Checks three FlashCards101 types on their own: the text of a wrong-answer tracker entry, the
 * byte layout of the two bitmap header structures, and a wave header's copy of its buffer in
 * unmanaged memory.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using FlashCards101;
using OpenNETCF.WinAPI;
using Xunit;

public class LibraryTests
{
	[Fact]
	public void AnswerTrackerRecordsNumberAndQuestion()
	{
		AnswerTracker tracker = new AnswerTracker();
		tracker.trackWrong(2, "Capital of France?");
		// An entry joins the number and the question as "2) Capital of France?".
		Assert.Equal(new object[] { "2) Capital of France?" }, tracker.getAnswerTracker().ToArray());
	}

	[Fact]
	public void BitmapHeadersKeepFieldsAtTheirOffsets()
	{
		BITMAPFILEHEADER file = new BITMAPFILEHEADER();
		// Fields are stored little-endian: 0x4D42 comes out as 0x42 then 0x4D, and 0x01020304 as
		// 4, 3, 2, 1. Four zero bytes follow, then 54 at offset 10, for 14 bytes in all.
		file.bfType = 0x4D42;
		file.bfSize = 0x01020304;
		file.bfOffBits = 54;
		Assert.Equal(new byte[] { 0x42, 0x4D, 4, 3, 2, 1, 0, 0, 0, 0, 54, 0, 0, 0 }, file.Data);

		BITMAPINFOHEADER info = new BITMAPINFOHEADER();
		info.biSize = 40;
		info.biWidth = -2;
		// 0x10001 reads back as 1, so only the low 16 bits are kept. The bit count 24 sits at
		// offsets 14 and 15 as 24, 0, the signed width -2 is at offset 4, and the last field is at
		// offset 36.
		info.biPlanes = 0x10001;
		info.biBitCount = 24;
		info.biClrImportant = 7;
		Assert.Equal(40, info.Data.Length);
		Assert.Equal(40u, BitConverter.ToUInt32(info.Data, 0));
		Assert.Equal(-2, BitConverter.ToInt32(info.Data, 4));
		Assert.Equal(1u, info.biPlanes);
		Assert.Equal(new byte[] { 24, 0 }, new[] { info.Data[14], info.Data[15] });
		Assert.Equal(7u, BitConverter.ToUInt32(info.Data, 36));
	}

	[Fact]
	public void WaveHeaderCopiesTheBufferToUnmanagedMemory()
	{
		byte[] buffer = { 1, 2, 3, 250 };
		WAVEHDR header = new WAVEHDR(buffer);
		// The private lpData pointer is read by reflection and its bytes are copied back out for
		// comparison. dwBufferLength must equal the buffer length, 4.
		IntPtr data = (IntPtr)typeof(WAVEHDR).GetField("lpData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(header);
		byte[] copy = new byte[buffer.Length];
		Marshal.Copy(data, copy, 0, copy.Length);
		Assert.Equal(buffer, copy);
		Assert.Equal((uint)buffer.Length, (uint)typeof(WAVEHDR).GetField("dwBufferLength", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(header));
	}
}
