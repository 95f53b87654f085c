using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ChefCellNode : GComponent
	{
		public Controller status;
		public GImage bg;
		public ChefCellIconNode iconNode;
		public GTextField nameLabel;
		public ChefUpdareBtn upgradeBtn;
		public GRichTextField descLabel;
		public ChefLevelBar levelBar;
		public const string URL = "ui://7waa2hchqqb0k";

		public static ChefCellNode CreateInstance()
		{
			return (ChefCellNode)UIPackage.CreateObject("ChefUI", "ChefCellNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			iconNode = (ChefCellIconNode)GetChildAt(1);
			nameLabel = (GTextField)GetChildAt(2);
			upgradeBtn = (ChefUpdareBtn)GetChildAt(3);
			descLabel = (GRichTextField)GetChildAt(4);
			levelBar = (ChefLevelBar)GetChildAt(5);
		}
	}
}
