using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	public partial class EducationNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsgwnt0";

		public static EducationNode CreateInstance()
		{
			return (EducationNode)UIPackage.CreateObject("EducationUI", "EducationNode");
		}

		public BossNode bossNode;
		public TableNode tableNode;
		public GComponent locusAnimationNode;
		public RightBtnNodes rightBtnList;
		public RightBtnNodes liftBtnList;

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are looked up by position; index 2 is not used. Reordering the package
			// component breaks these casts.
			bossNode = (BossNode)GetChildAt(0);
			tableNode = (TableNode)GetChildAt(1);
			locusAnimationNode = (GComponent)GetChildAt(3);
			rightBtnList = (RightBtnNodes)GetChildAt(4);
			liftBtnList = (RightBtnNodes)GetChildAt(5);
		}

		public override void Dispose()
		{
			Debug.Log("EducationNode Dispose");
			base.Dispose();
		}
	}
}
