using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class FoodNode : GComponent
	{
		public GImage bg;
		public GLoader iconNode;
		public GTextField levelLabel;
		public GGraph tipsGraph;
		public const string URL = "ui://i5c3g3lshvw08";

		public static FoodNode CreateInstance()
		{
			return (FoodNode)UIPackage.CreateObject("EducationUI", "FoodNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			iconNode = (GLoader)GetChildAt(1);
			levelLabel = (GTextField)GetChildAt(2);
			tipsGraph = (GGraph)GetChildAt(3);
		}
	}
}
