/*
 * Holds the turntable's background image and six TurntableCellNode slots, which it binds by index
 * once base.ConstructFromXML has built the children from the package XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class TurntableItemNode : GComponent
	{
		public GImage bg1;
		public TurntableCellNode cellNode1;
		public TurntableCellNode cellNode2;
		public TurntableCellNode cellNode3;
		public TurntableCellNode cellNode4;
		public TurntableCellNode cellNode5;
		public TurntableCellNode cellNode6;
		public const string URL = "ui://ghv9xgseasop9";

		public static TurntableItemNode CreateInstance()
		{
			return (TurntableItemNode)UIPackage.CreateObject("TurntableUI", "TurntableItemNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bg1 = (GImage)GetChildAt(0);
			// Cells map one-to-one to child indices 1 to 6, so cellNode3 is child 3. If the editor
			// layout reorders or drops a cell, the matching cast throws.
			cellNode1 = (TurntableCellNode)GetChildAt(1);
			cellNode2 = (TurntableCellNode)GetChildAt(2);
			cellNode3 = (TurntableCellNode)GetChildAt(3);
			cellNode4 = (TurntableCellNode)GetChildAt(4);
			cellNode5 = (TurntableCellNode)GetChildAt(5);
			cellNode6 = (TurntableCellNode)GetChildAt(6);
		}
	}
}
