/*
 * Holds a full-screen close button, the ChefNode content and a close button, bound by child index.
 * The ChefNode cast requires that class to be registered with FairyGUI beforehand.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ChefAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public ChefNode mainNode;
		public GButton closeButton;

		public const string URL = "ui://7waa2hchqqb0g";

		public static ChefAdapterNode CreateInstance()
		{
			return (ChefAdapterNode) UIPackage.CreateObject("ChefUI", "ChefAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			fullScreenCloseButton = (GButton) GetChildAt(0);
			mainNode = (ChefNode) GetChildAt(1);
			closeButton = (GButton) GetChildAt(2);
		}
	}
}
