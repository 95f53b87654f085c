/*
 * Button subclass caching its first controller, a background image and title1 at child 2; child 1
 * is skipped, and GButton's own build runs first.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace OfflineRewardUI
{
	public class OfflineRewardDoubleUpButton : GButton
	{
		public Controller status;
		public GImage bg;
		public GTextField title1;
		public const string URL = "ui://4ujne8btrj3j2";

		public static OfflineRewardDoubleUpButton CreateInstance()
		{
			return (OfflineRewardDoubleUpButton)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardDoubleUpButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			title1 = (GTextField)GetChildAt(2);
		}
	}
}
