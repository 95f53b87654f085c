/*
 * Component wrapper for an extract icon that binds two background images and the icon loader from
 * children 0 to 2 when it is constructed from package XML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ChefExtractIcon : GComponent
	{
		public GImage bg1;
		public GImage bg2;
		public GLoader iconNode;

		public const string URL = "ui://7waa2hchtzin15";

		public static ChefExtractIcon CreateInstance()
		{
			return (ChefExtractIcon) UIPackage.CreateObject("ChefUI", "ChefExtractIcon");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg1 = (GImage) GetChildAt(0);
			bg2 = (GImage) GetChildAt(1);
			iconNode = (GLoader) GetChildAt(2);
		}
	}
}
