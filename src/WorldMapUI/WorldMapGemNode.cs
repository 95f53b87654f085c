/*
 * Binds a gem image, its count label and the group around them (children 0 to 2), plus transition
 * 0 as ani.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapGemNode : GComponent
	{
		public GImage gemIcon;
		public GTextField gemLabel;
		public GGroup gemGroup;
		public Transition ani;
		public const string URL = "ui://p7z47poiizhsr";

		public static WorldMapGemNode CreateInstance()
		{
			return (WorldMapGemNode)UIPackage.CreateObject("WorldMapUI", "WorldMapGemNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			gemIcon = (GImage)GetChildAt(0);
			gemLabel = (GTextField)GetChildAt(1);
			gemGroup = (GGroup)GetChildAt(2);
			ani = GetTransitionAt(0);
		}
	}
}
