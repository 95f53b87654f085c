/*
 * A FairyGUI progress bar whose only bound child is its title label at index 2; children 0 and 1
 * are not kept.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapBarNode : GProgressBar
	{
		public GTextField titleLabel;
		public const string URL = "ui://p7z47poits6ig";

		public static WorldMapBarNode CreateInstance()
		{
			return (WorldMapBarNode)UIPackage.CreateObject("WorldMapUI", "WorldMapBarNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			titleLabel = (GTextField)GetChildAt(2);
		}
	}
}
