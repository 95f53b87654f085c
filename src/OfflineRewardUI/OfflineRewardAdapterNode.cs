/*
 * Offline reward wrapper caching the OfflineRewardNode body at child 0 and a close button at child
 * 1, once the base build has created them.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace OfflineRewardUI
{
	public class OfflineRewardAdapterNode : GComponent
	{
		public OfflineRewardNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://4ujne8btrj3j1";

		public static OfflineRewardAdapterNode CreateInstance()
		{
			return (OfflineRewardAdapterNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mainNode = (OfflineRewardNode)GetChildAt(0);
			closeButton = (GButton)GetChildAt(1);
		}
	}
}
