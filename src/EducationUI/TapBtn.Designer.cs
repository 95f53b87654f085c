using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class TapBtn : GButton
	{
		public Controller status;
		public TapNode iconNode;
		public GTextField timeLabel;
		public GTextField multipleLabel;
		public Transition touchAni;
		public const string URL = "ui://i5c3g3lshvw07";

		public static TapBtn CreateInstance()
		{
			return (TapBtn)UIPackage.CreateObject("EducationUI", "TapBtn");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			iconNode = (TapNode)GetChildAt(0);
			timeLabel = (GTextField)GetChildAt(1);
			multipleLabel = (GTextField)GetChildAt(2);
			touchAni = GetTransitionAt(0);
		}
	}
}
