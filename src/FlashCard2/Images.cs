using System;

namespace FlashCard2
{
	/// <summary>
	/// The picture files a card shows with its answer and with its question.
	/// </summary>
	public class Images
	{
		private string aPath, qPath;

		public Images()
		{
		}
		public String getAPath()
		{
			return aPath;
		}
		public void setAPath(String aPath)
		{
			this.aPath=aPath;
		}
		public String getQPath()
		{
			return qPath;
		}
		public void setQPath(String qPath)
		{
			this.qPath=qPath;
		}
	}
}
