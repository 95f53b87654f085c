/*
 * Offline reward panel body caching the hadVip controller, images, labels, the double and triple
 * buttons, the VIP node and one transition after the base build.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace OfflineRewardUI
{
	public class OfflineRewardNode : GComponent
	{
		public Controller hadVip;
		public GImage titleNode;
		public GImage bg;
		public GTextField titleLabel;
		public OfflineRewardDoubleUpButton doubleBtn;
		public OfflineRewardTripleUPButton tripleBtn;
		public OfflineRewardVipNode vipNode;
		public GTextField countLabel;
		public Transition showAni;
		public const string URL = "ui://4ujne8btrj3j4";

		public static OfflineRewardNode CreateInstance()
		{
			return (OfflineRewardNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			hadVip = GetControllerAt(0);
			titleNode = (GImage)GetChildAt(0);
			// Indices 1 and 7 are skipped, so bg is the third child and countLabel the ninth;
			// inserting a child in the package shifts every later index.
			bg = (GImage)GetChildAt(2);
			titleLabel = (GTextField)GetChildAt(3);
			doubleBtn = (OfflineRewardDoubleUpButton)GetChildAt(4);
			tripleBtn = (OfflineRewardTripleUPButton)GetChildAt(5);
			vipNode = (OfflineRewardVipNode)GetChildAt(6);
			countLabel = (GTextField)GetChildAt(8);
			showAni = GetTransitionAt(0);
		}
	}
}
