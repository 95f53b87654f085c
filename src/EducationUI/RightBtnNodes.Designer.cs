using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class RightBtnNodes : GComponent
	{
		public GList list;
		public const string URL = "ui://i5c3g3lshvw05";

		public static RightBtnNodes CreateInstance()
		{
			return (RightBtnNodes)UIPackage.CreateObject("EducationUI", "RightBtnNodes");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			list = (GList)GetChildAt(0);
		}
	}
}
