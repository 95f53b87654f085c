using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class RightButton : GButton
	{
		public RightCellNode cellNode;
		public GImage tipsNode;
		public Transition leaveAni;
		public const string URL = "ui://i5c3g3lshvw06";

		public static RightButton CreateInstance()
		{
			return (RightButton)UIPackage.CreateObject("EducationUI", "RightButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			cellNode = (RightCellNode)GetChildAt(0);
			tipsNode = (GImage)GetChildAt(1);
			leaveAni = GetTransitionAt(0);
		}
	}
}
