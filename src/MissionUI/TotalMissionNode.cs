/*
 * Caches the background image at child 0 and the nested MissionCellNode at child 1; that cast
 * depends on the literal-URL registration in MissionUIBinder.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class TotalMissionNode : GComponent
	{
		public GImage bg;
		public MissionCellNode cellNode;
		public const string URL = "ui://9n0owf62okj5l";

		public static TotalMissionNode CreateInstance()
		{
			return (TotalMissionNode)UIPackage.CreateObject("MissionUI", "TotalMissionNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			cellNode = (MissionCellNode)GetChildAt(1);
		}
	}
}
