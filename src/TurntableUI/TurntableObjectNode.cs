/*
 * Binds the rotating part of the turntable: the turnStatus controller (controller 0), the
 * background node (child 0) and the item node carrying the cells (child 1).
 */
using FairyGUI;
using FairyGUI.Utils;

namespace TurntableUI
{
    public class TurntableObjectNode : GComponent
	{
		public Controller turnStatus;
		public TurntableBgNode bgNode;
		public TurntableItemNode itemNode;
		public const string URL = "ui://ghv9xgseasop3";

		public static TurntableObjectNode CreateInstance()
		{
			return (TurntableObjectNode)UIPackage.CreateObject("TurntableUI", "TurntableObjectNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			turnStatus = GetControllerAt(0);
			bgNode = (TurntableBgNode)GetChildAt(0);
			itemNode = (TurntableItemNode)GetChildAt(1);
		}
	}
}
