/*
 * Reward-get wrapper caching a full-screen close button at child 0 and the RewardGetNode body at
 * child 1, once the base build has created them.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace RewardGetUI
{
	public class RewardGetAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public RewardGetNode mainNode;
		public const string URL = "ui://9ejfr4ekokj5a";

		public static RewardGetAdapterNode CreateInstance()
		{
			return (RewardGetAdapterNode)UIPackage.CreateObject("RewardGetUI", "RewardGetAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (RewardGetNode)GetChildAt(1);
		}
	}
}
