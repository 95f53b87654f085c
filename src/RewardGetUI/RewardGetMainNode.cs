/*
 * Root reward-get component holding only the RewardGetAdapterNode at child 0, cast after the base
 * build creates it.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace RewardGetUI
{
	public class RewardGetMainNode : GComponent
	{
		public RewardGetAdapterNode adapterNode;
		public const string URL = "ui://9ejfr4ekokj59";

		public static RewardGetMainNode CreateInstance()
		{
			return (RewardGetMainNode)UIPackage.CreateObject("RewardGetUI", "RewardGetMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (RewardGetAdapterNode)GetChildAt(0);
		}
	}
}
