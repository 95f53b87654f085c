/*
 * Wraps the merge-food panel with a full-screen close button at child 0, the MergeFoodNode body at
 * child 1 and a close button at child 2; the middle cast needs MergeFoodUIBinder to have run.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MergeFoodUI
{
	public class MergeFoodAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public MergeFoodNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://i3j9afomowqk1";

		public static MergeFoodAdapterNode CreateInstance()
		{
			return (MergeFoodAdapterNode)UIPackage.CreateObject("MergeFoodUI", "MergeFoodAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (MergeFoodNode)GetChildAt(1);
			closeButton = (GButton)GetChildAt(2);
		}
	}
}
