/*
 * Reward component exposing only its count label, which is the third child; the first two children
 * stay unbound.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public class MissionRewardNode : GComponent
	{
		public GTextField countLabel;
		public const string URL = "ui://9n0owf62okj5h";

		public static MissionRewardNode CreateInstance()
		{
			return (MissionRewardNode)UIPackage.CreateObject("MissionUI", "MissionRewardNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			countLabel = (GTextField)GetChildAt(2);
		}
	}
}
