using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MissionUI
{
	public partial class MissionCellNode : GComponent
	{
		public Controller status;
		public GImage bg;
		public GTextField nameLabel;
		public MissionBarNode bar;
		public MissionRewardNode rewardNode;
		public MissionBtn btn;
		public const string URL = "ui://9n0owf62okj5k";

		public static MissionCellNode CreateInstance()
		{
			return (MissionCellNode)UIPackage.CreateObject("MissionUI", "MissionCellNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			nameLabel = (GTextField)GetChildAt(1);
			bar = (MissionBarNode)GetChildAt(2);
			rewardNode = (MissionRewardNode)GetChildAt(3);
			btn = (MissionBtn)GetChildAt(4);
		}
	}
}
