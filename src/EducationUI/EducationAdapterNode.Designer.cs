using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
	public partial class EducationAdapterNode : GComponent
	{
		public GComponent bgNode;
		public EducationNode mainNode;
		public const string URL = "ui://i5c3g3lshvw00";

		public static EducationAdapterNode CreateInstance()
		{
			return (EducationAdapterNode)UIPackage.CreateObject("EducationUI", "EducationAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// bgNode comes from the EducationBgUI package, so it is typed GComponent here.
			bgNode = (GComponent)GetChildAt(0);
			mainNode = (EducationNode)GetChildAt(1);
		}
	}
}
