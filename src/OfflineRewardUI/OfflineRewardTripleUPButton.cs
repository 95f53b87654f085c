/*
 * Button subclass caching the countColorStatus controller, a background, a count label and a
 * group; child 1 is not exposed.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace OfflineRewardUI
{
	public class OfflineRewardTripleUPButton : GButton
	{
		public Controller countColorStatus;
		public GImage bg;
		public GTextField countLabel;
		public GGroup gemGroup;
		public const string URL = "ui://4ujne8btrj3jtadivj";

		public static OfflineRewardTripleUPButton CreateInstance()
		{
			return (OfflineRewardTripleUPButton)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardTripleUPButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			countColorStatus = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			countLabel = (GTextField)GetChildAt(2);
			// Index 3 must be a group in the package, or this cast throws when the button is
			// built.
			gemGroup = (GGroup)GetChildAt(3);
		}
	}
}
