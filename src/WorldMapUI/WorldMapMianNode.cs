/*
 * Top-level world map screen. It binds a second background (child 1) and the WorldMapAdapterNode
 * content (child 2); child 0 is left unbound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapMianNode : GComponent
	{
		public GImage bg2;
		public WorldMapAdapterNode adapterNode;
		public const string URL = "ui://p7z47poiqqb012";

		public static WorldMapMianNode CreateInstance()
		{
			return (WorldMapMianNode)UIPackage.CreateObject("WorldMapUI", "WorldMapMianNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			bg2 = (GImage)GetChildAt(1);
			adapterNode = (WorldMapAdapterNode)GetChildAt(2);
		}
	}
}
