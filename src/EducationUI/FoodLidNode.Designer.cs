using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class FoodLidNode : GComponent
	{
		public GGraph saNode;
		public const string URL = "ui://i5c3g3lshvw02";

		public static FoodLidNode CreateInstance()
		{
			return (FoodLidNode)UIPackage.CreateObject("EducationUI", "FoodLidNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			saNode = (GGraph)GetChildAt(0);
		}
	}
}
