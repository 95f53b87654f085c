/*
 * Mission panel body caching two background images, a title component, the ResetTimeNode and
 * TotalMissionNode children and the GList at indices 0 to 5.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class MissionNode : GComponent
	{
		public GImage bg1;
		public GImage bg2;
		public GComponent titleNode;
		public ResetTimeNode resetTimeNode;
		public TotalMissionNode totalMissionNode;
		public GList list;
		public const string URL = "ui://9n0owf62okj50";

		public static MissionNode CreateInstance()
		{
			return (MissionNode)UIPackage.CreateObject("MissionUI", "MissionNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg1 = (GImage)GetChildAt(0);
			bg2 = (GImage)GetChildAt(1);
			titleNode = (GComponent)GetChildAt(2);
			// These two casts need their classes registered through MissionUIBinder before this
			// component is created.
			resetTimeNode = (ResetTimeNode)GetChildAt(3);
			totalMissionNode = (TotalMissionNode)GetChildAt(4);
			list = (GList)GetChildAt(5);
		}
	}
}
