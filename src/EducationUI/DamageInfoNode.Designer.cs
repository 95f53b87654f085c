using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class DamageInfoNode : GLabel
	{
		public Controller status;
		public GImage bg;
		public GLoader iconNode;
		public GTextField multipleLabel;
		public GTextField timeLabel;
		public const string URL = "ui://i5c3g3lshvw01";

		public static DamageInfoNode CreateInstance()
		{
			return (DamageInfoNode)UIPackage.CreateObject("EducationUI", "DamageInfoNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			iconNode = (GLoader)GetChildAt(1);
			multipleLabel = (GTextField)GetChildAt(2);
			timeLabel = (GTextField)GetChildAt(3);
		}
	}
}
