/*
 * Numeric settings shared across the project: orientation, card and cursor type codes, font sizes,
 * portrait and landscape screen sizes, coordinates and navigation action codes.
 */
namespace FlashCard2
{
	/// <summary>
	/// Miscellaneous constants used in this project
	/// </summary>
	public class FlashConstants
	{
		/// <summary>
		/// Starts at -1, which matches neither LANDSCAPE (0) nor PORTRAIT (1); this and the other
		/// static fields are not const, so they can be reassigned at run time.
		/// </summary>
		public static int SCREEN_MODE=-1;
		
		public static int LANDSCAPE=0;
		public static int PORTRAIT=1;

		public static int MAXLEN_LAND=0;
		public static int MAXLEN_PORT=1;

		public static int CARD_TYPE_A=1;
		public static int CARD_TYPE_Q=2;

		public static int CURSOR_TYPE_F=1;
		public static int CURSOR_TYPE_T=2;

		public const int FONT_SIZE_10=10;
		public const int FONT_SIZE_9 =9;
		public const int FONT_SIZE_8 =8;
		public const int FONT_SIZE_7 =7;
		public const int FONT_SIZE_11=11;
		public const int FONT_SIZE_12=12;
	
		public static int screenHPort = 269;
		public static int screenWPort = 240;
		
		public static int screenHLand = 188;
		public static int screenWLand = 320;

		public const float CC_LAND_COORDS_X=287.0F;
		public const float CC_LAND_COORDS_Y=16.0F;

		public const float CC_PORT_COORDS_X=208.0F;
		public const float CC_PORT_COORDS_Y=166.0F;

		/// <summary>
		/// The four action codes run consecutively from 0 to 3.
		/// </summary>
		public const int NEXT_D=0;
		public const int PREVIOUS_D=1;
		public const int FLIP_D=2;
		public const int START_OVER=3;
	

	}
}
