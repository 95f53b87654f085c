/*
 * The world map alert popup. It binds a full-screen close button, the WorldMapAlertNode body and a
 * close button as children 0 to 2, and showInAni as transition 0.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace WorldMapUI
{
    public class WorldMapAlertMainNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public WorldMapAlertNode mainNode;
		public GButton closeButton;
		public Transition showInAni;
		public const string URL = "ui://p7z47poitb77t";

		public static WorldMapAlertMainNode CreateInstance()
		{
			return (WorldMapAlertMainNode)UIPackage.CreateObject("WorldMapUI", "WorldMapAlertMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (WorldMapAlertNode)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
			// Transitions have their own index list, so this is the first transition, unrelated to
			// child 0.
			showInAni = GetTransitionAt(0);
		}
	}
}
