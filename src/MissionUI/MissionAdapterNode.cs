/*
 * Mission panel wrapper caching a full-screen close button, the MissionNode body and a close
 * button from children 0 to 2, after the base build has created those children.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class MissionAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public MissionNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://9n0owf62okj52";

		public static MissionAdapterNode CreateInstance()
		{
			return (MissionAdapterNode)UIPackage.CreateObject("MissionUI", "MissionAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (MissionNode)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
		}
	}
}
