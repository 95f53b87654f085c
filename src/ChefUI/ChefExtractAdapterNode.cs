/*
 * Same layout as ChefAdapterNode, used for the extract panel: a full-screen close button at index
 * 0, the ChefExtractNode content at index 1 and a close button at index 2.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ChefExtractAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public ChefExtractNode mainNode;
		public GButton closeButton;

		public const string URL = "ui://7waa2hchtzin13";

		public static ChefExtractAdapterNode CreateInstance()
		{
			return (ChefExtractAdapterNode) UIPackage.CreateObject("ChefUI", "ChefExtractAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			fullScreenCloseButton = (GButton) GetChildAt(0);
			mainNode = (ChefExtractNode) GetChildAt(1);
			closeButton = (GButton) GetChildAt(2);
		}
	}
}
