/*
 * Plain fields describing a wave audio format, with no behavior of their own.
 */
namespace OpenNETCF.WinAPI
{
	public class WAVEFORMATEX
	{
		public ushort	wFormatTag;
		public ushort	nChannels;
		public uint		nSamplesPerSec;
		public uint		nAvgBytesPerSec;
		public ushort	nBlockAlign;
		public ushort	wBitsPerSample;
		public ushort	cbSize;
	}
}
