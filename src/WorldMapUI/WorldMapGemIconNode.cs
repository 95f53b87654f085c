/*
 * A FairyGUI component holding one gem image, bound from child 0 after its XML has been loaded.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapGemIconNode : GComponent
	{
		public GImage gemIcon;
		public const string URL = "ui://p7z47poioytgs";

		public static WorldMapGemIconNode CreateInstance()
		{
			return (WorldMapGemIconNode)UIPackage.CreateObject("WorldMapUI", "WorldMapGemIconNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			gemIcon = (GImage)GetChildAt(0);
		}
	}
}
