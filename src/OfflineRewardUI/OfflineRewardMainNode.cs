/*
 * Root offline reward component holding only the OfflineRewardAdapterNode at child 0; that cast
 * needs OfflineRewardUIBinder to have run first.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace OfflineRewardUI
{
	public class OfflineRewardMainNode : GComponent
	{
		public OfflineRewardAdapterNode adapterNode;
		public const string URL = "ui://4ujne8btqqb0i";

		public static OfflineRewardMainNode CreateInstance()
		{
			return (OfflineRewardMainNode)UIPackage.CreateObject("OfflineRewardUI", "OfflineRewardMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (OfflineRewardAdapterNode)GetChildAt(0);
		}
	}
}
