/*
 * Root level-up component that caches two background images and the nested LevelUpAdapterNode
 * after the base build; the cast at index 2 relies on BindAll having mapped that item to
 * LevelUpAdapterNode.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace LevelUpUI
{
	public class LevelUpMainNode : GComponent
	{
		public GImage bg;
		public GImage bg1;
		public LevelUpAdapterNode adapterNode;
		public const string URL = "ui://i9ryl1xmqqb0t";

		public static LevelUpMainNode CreateInstance()
		{
			return (LevelUpMainNode)UIPackage.CreateObject("LevelUpUI", "LevelUpMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			bg1 = (GImage)GetChildAt(1);
			adapterNode = (LevelUpAdapterNode)GetChildAt(2);
		}
	}
}
