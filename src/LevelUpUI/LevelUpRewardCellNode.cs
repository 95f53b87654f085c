/*
 * Reward cell that, once the base build has run, caches its controller, the LevelRewardCellNode at
 * child 0 and its single transition, so callers can switch state and play the animation directly.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace LevelUpUI
{
	public class LevelUpRewardCellNode : GComponent
	{
		public Controller aniStatus;
		public LevelRewardCellNode resourceNode;
		public Transition ani;
		public const string URL = "ui://i9ryl1xml87ef";

		public static LevelUpRewardCellNode CreateInstance()
		{
			return (LevelUpRewardCellNode)UIPackage.CreateObject("LevelUpUI", "LevelUpRewardCellNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			aniStatus = GetControllerAt(0);
			resourceNode = (LevelRewardCellNode)GetChildAt(0);
			ani = GetTransitionAt(0);
		}
	}
}
