/*
 * VIP element built as a GButton subclass, exposing a background image at child 0 and vipLabel at
 * child 2; child 1 is not cached.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace OfflineRewardUI
{
	public class OfflineRewardVipNode : GButton
	{
		public GImage bg2;
		public GTextField vipLabel;
		public const string URL = "ui://4ujne8btkp1z8";

		public static OfflineRewardVipNode CreateInstance()
		{
			return (OfflineRewardVipNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardVipNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg2 = (GImage)GetChildAt(0);
			vipLabel = (GTextField)GetChildAt(2);
		}
	}
}
