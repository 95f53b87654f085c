/*
 * Binds the level-up panel's content component. ConstructFromXML runs the base build, then caches
 * one controller, eleven children and two transitions into public fields by index, so other code
 * can use them without name lookups. CreateInstance builds it from the LevelUpUI package, and its
 * cast only yields this class once LevelUpUIBinder has mapped the item.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace LevelUpUI
{
	public class LevelUpAdapterNode : GComponent
	{
		public Controller aniStatus;
		public GImage bg2;
		public GImage bg3;
		public GTextField titleLabel;
		public GTextField titleLabel1;
		public GTextField userLevelLabel;
		public GTextField rewardTipsLabel;
		public GList rewardList;
		public LevelBarNode rewardBarNode;
		public LevelTitleNode levelNode;
		public GGraph saNode;
		public GButton closeButton;
		public Transition levelNodeAni;
		public Transition tapCloseAni;
		public const string URL = "ui://i9ryl1xmpvl91";

		public static LevelUpAdapterNode CreateInstance()
		{
			return (LevelUpAdapterNode)UIPackage.CreateObject("LevelUpUI", "LevelUpAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Children, controllers and transitions exist only after the base build, so every
			// lookup below must follow this call.
			base.ConstructFromXML(xml);

			aniStatus = GetControllerAt(0);
			// Indices follow the child order stored in the package, and each cast throws if the
			// child at that index has another type, so reordering children in the package means
			// updating these lines.
			bg2 = (GImage)GetChildAt(0);
			bg3 = (GImage)GetChildAt(1);
			titleLabel = (GTextField)GetChildAt(2);
			titleLabel1 = (GTextField)GetChildAt(3);
			userLevelLabel = (GTextField)GetChildAt(4);
			rewardTipsLabel = (GTextField)GetChildAt(5);
			rewardList = (GList)GetChildAt(6);
			rewardBarNode = (LevelBarNode)GetChildAt(7);
			levelNode = (LevelTitleNode)GetChildAt(8);
			saNode = (GGraph)GetChildAt(9);
			closeButton = (GButton)GetChildAt(10);
			levelNodeAni = GetTransitionAt(0);
			tapCloseAni = GetTransitionAt(1);
		}
	}
}
