/*
 * Reward icon component exposing its first controller as getStatus and the image at child 0 as
 * iconNode, both read after the base build creates them.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace LevelUpUI
{
	public class LevelUpRewardNode : GComponent
	{
		public Controller getStatus;
		public GImage iconNode;
		public const string URL = "ui://i9ryl1xmpvl97";

		public static LevelUpRewardNode CreateInstance()
		{
			return (LevelUpRewardNode)UIPackage.CreateObject("LevelUpUI", "LevelUpRewardNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			getStatus = GetControllerAt(0);
			iconNode = (GImage)GetChildAt(0);
		}
	}
}
