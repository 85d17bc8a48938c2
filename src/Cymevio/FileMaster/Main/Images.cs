using System.Drawing;

namespace Cymevio.FileMaster.Main
{
	/// <summary>
	/// The program's images. The art is missing, so each is a blank placeholder of its size.
	/// </summary>
	internal static class Images
	{
		internal static Image CSharp_16x16 { get { return new Bitmap(16, 16); } }
		internal static Image VBCode_16x16 { get { return new Bitmap(16, 16); } }
		internal static Image FSharp_16x16 { get { return new Bitmap(16, 16); } }
		internal static Image sql_script_new16 { get { return new Bitmap(16, 16); } }
		internal static Image ScriptMasterLogoSmall { get { return new Bitmap(48, 48); } }
	}
}
