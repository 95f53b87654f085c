/*
 * A FairyGUI component whose only bound child is its background image at index 0, set once its XML
 * has been loaded.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class TurntableBgNode : GComponent
	{
		public GImage bg;
		public const string URL = "ui://ghv9xgseasop4";

		public static TurntableBgNode CreateInstance()
		{
			return (TurntableBgNode)UIPackage.CreateObject("TurntableUI", "TurntableBgNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bg = (GImage)GetChildAt(0);
		}
	}
}
