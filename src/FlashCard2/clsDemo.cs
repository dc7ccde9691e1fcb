/*
 * Exposes fixed build values as static members: a flag that is always true, a label, and an about
 * text built from both.
 */
namespace FlashCard2
{
	/// <summary>
	/// Summary description for clsDemo.
	/// </summary>
	public class clsDemo
	{
		private static bool isDemo = true;//demo check 
		private static string Demo = "Demo";//Demo
		private static string versionNo ="3.0.1"; // version number
		
		public clsDemo()
		{
			
		}
		
		public static string getAbout()
		{
			// Lines are split with \n; the label comes from getDemoTxt.
			string txt="FlashCard 101 \nzalsaRa technologies \nVer. " +versionNo+" "+getDemoTxt()+"\nsupport@zalsara-technologies.example";
			return txt;
			
		}
		public static bool getDemo()
		{
		return isDemo;
		}
		public static string getDemoTxt()
		{
		return Demo;
		}
	}
}
