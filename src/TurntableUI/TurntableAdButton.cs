/*
 * A FairyGUI button that binds its background image (child 0) and a second text field, title1
 * (child 2), by index after its XML is loaded.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class TurntableAdButton : GButton
	{
		public GImage bg;
		public GTextField title1;
		public const string URL = "ui://ghv9xgseasopr";

		public static TurntableAdButton CreateInstance()
		{
			return (TurntableAdButton)UIPackage.CreateObject("TurntableUI", "TurntableAdButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bg = (GImage)GetChildAt(0);
			title1 = (GTextField)GetChildAt(2);
		}
	}
}
