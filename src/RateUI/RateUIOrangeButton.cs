/*
 * Button subclass that caches its background image, the child at index 0, after GButton's own
 * build.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace RateUI
{
	public class RateUIOrangeButton : GButton
	{
		public GImage bg;
		public const string URL = "ui://tohc33x4g3sya";

		public static RateUIOrangeButton CreateInstance()
		{
			return (RateUIOrangeButton)UIPackage.CreateObject("RateUI", "RateUIOrangeButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
		}
	}
}
