/*
 * A FairyGUI progress bar that, once built from its package XML, keeps typed references to its
 * background image (child 0) and count label (child 2); child 1 is not bound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class BigRewardBarNode : GProgressBar
	{
		public GImage bg;
		public GTextField countLabel;
		public const string URL = "ui://ghv9xgsexdo71c";

		public static BigRewardBarNode CreateInstance()
		{
			return (BigRewardBarNode)UIPackage.CreateObject("TurntableUI", "BigRewardBarNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bg = (GImage)GetChildAt(0);
			countLabel = (GTextField)GetChildAt(2);
		}
	}
}
