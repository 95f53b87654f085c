/*
 * A FairyGUI button used as a reward cell. It binds the iconStatus controller (controller 0), two
 * loaders for background and icon, and a count label (children 0 to 2).
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapRewardCellNode : GButton
	{
		public Controller iconStatus;
		public GLoader bg;
		public GLoader iconNode;
		public GTextField countLabel;
		public const string URL = "ui://p7z47poig3syz";

		public static WorldMapRewardCellNode CreateInstance()
		{
			return (WorldMapRewardCellNode)UIPackage.CreateObject("WorldMapUI", "WorldMapRewardCellNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			iconStatus = GetControllerAt(0);
			bg = (GLoader)GetChildAt(0);
			iconNode = (GLoader)GetChildAt(1);
			countLabel = (GTextField)GetChildAt(2);
		}
	}
}
