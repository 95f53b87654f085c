/*
 * The world map's content layer. It binds a background, eleven WorldMapAreaBtn area buttons, a
 * close button, a gem label and a guide graph, in child order 0 to 14. The area-button casts need
 * WorldMapUIBinder to have registered WorldMapAreaBtn before this node is built.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapAdapterNode : GComponent
	{
		public GImage bg;
		public WorldMapAreaBtn areaBtn10;
		public WorldMapAreaBtn areaBtn11;
		public WorldMapAreaBtn areaBtn9;
		public WorldMapAreaBtn areaBtn8;
		public WorldMapAreaBtn areaBtn7;
		public WorldMapAreaBtn areaBtn6;
		public WorldMapAreaBtn areaBtn5;
		public WorldMapAreaBtn areaBtn4;
		public WorldMapAreaBtn areaBtn3;
		public WorldMapAreaBtn areaBtn2;
		public WorldMapAreaBtn areaBtn1;
		public GButton closeButton;
		public GLabel gemNode;
		public GGraph guideNode;
		public const string URL = "ui://p7z47poits6ib";

		public static WorldMapAdapterNode CreateInstance()
		{
			return (WorldMapAdapterNode)UIPackage.CreateObject("WorldMapUI", "WorldMapAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bg = (GImage)GetChildAt(0);
			// The buttons run in the order 10, 11, 9 down to 1 in the child list, so a field's
			// number is not its index. For example, areaBtn10 is child 1, areaBtn9 is child 3 and
			// areaBtn1 is child 11.
			areaBtn10 = (WorldMapAreaBtn)GetChildAt(1);
			areaBtn11 = (WorldMapAreaBtn)GetChildAt(2);
			areaBtn9 = (WorldMapAreaBtn)GetChildAt(3);
			areaBtn8 = (WorldMapAreaBtn)GetChildAt(4);
			areaBtn7 = (WorldMapAreaBtn)GetChildAt(5);
			areaBtn6 = (WorldMapAreaBtn)GetChildAt(6);
			areaBtn5 = (WorldMapAreaBtn)GetChildAt(7);
			areaBtn4 = (WorldMapAreaBtn)GetChildAt(8);
			areaBtn3 = (WorldMapAreaBtn)GetChildAt(9);
			areaBtn2 = (WorldMapAreaBtn)GetChildAt(10);
			areaBtn1 = (WorldMapAreaBtn)GetChildAt(11);
			// These follow the buttons: closeButton at 12, gemNode at 13 and guideNode at 14.
			closeButton = (GButton)GetChildAt(12);
			gemNode = (GLabel)GetChildAt(13);
			guideNode = (GGraph)GetChildAt(14);
		}
	}
}
