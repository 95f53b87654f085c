/*
 * Reset-time component exposing only timeLabel, read from child 2 after the base build; children 0
 * and 1 stay unbound.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class ResetTimeNode : GComponent
	{
		public GTextField timeLabel;
		public const string URL = "ui://9n0owf62okj5n";

		public static ResetTimeNode CreateInstance()
		{
			return (ResetTimeNode)UIPackage.CreateObject("MissionUI", "ResetTimeNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			timeLabel = (GTextField)GetChildAt(2);
		}
	}
}
