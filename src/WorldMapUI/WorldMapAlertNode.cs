/*
 * The alert body. It binds a background component, title and description text, and a GList of
 * rewards, children 0 to 3 in that order, after base.ConstructFromXML has created them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapAlertNode : GComponent
	{
		public GComponent bgNode;
		public GTextField titleLabel;
		public GTextField descLabel;
		public GList rewardList;
		public const string URL = "ui://p7z47poitb77v";

		public static WorldMapAlertNode CreateInstance()
		{
			return (WorldMapAlertNode)UIPackage.CreateObject("WorldMapUI", "WorldMapAlertNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bgNode = (GComponent)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
			descLabel = (GTextField)GetChildAt(2);
			rewardList = (GList)GetChildAt(3);
		}
	}
}
