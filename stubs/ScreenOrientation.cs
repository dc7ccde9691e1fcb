// Stand-in for the Pocket PC's display rotation, a device call. The desktop's screen cannot be
// turned from here: ChangeMode only answers as the device would for the angle asked.
namespace ScreenOrientation
{
	public class ScreenMode
	{
		public string ChangeMode(int degrees)
		{
			if (degrees == 0 || degrees == 90 || degrees == 180 || degrees == 270)
				return "DISP_CHANGE_SUCCESSFUL";
			return "DISP_CHANGE_BADMODE";
		}
	}
}
