/*
 * A FairyGUI component that, after its XML is loaded, binds its count label (child 1) and icon
 * image (child 2) by position; child 0 is left unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class BigRewardNode : GComponent
	{
		public GTextField countLabel;
		public GImage iconNode;
		public const string URL = "ui://ghv9xgsexdo716";

		public static BigRewardNode CreateInstance()
		{
			return (BigRewardNode)UIPackage.CreateObject("TurntableUI", "BigRewardNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			countLabel = (GTextField)GetChildAt(1);
			iconNode = (GImage)GetChildAt(2);
		}
	}
}
