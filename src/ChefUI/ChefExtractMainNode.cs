/*
 * Root of the extract view. Its only bound child, at index 0, is the ChefExtractAdapterNode, so
 * that class must be registered before this one is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace ChefUI
{
	public partial class ChefExtractMainNode : GComponent
	{
		public ChefExtractAdapterNode adapterNode;

		public const string URL = "ui://7waa2hchtzin12";

		public static ChefExtractMainNode CreateInstance()
		{
			return (ChefExtractMainNode) UIPackage.CreateObject("ChefUI", "ChefExtractMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (ChefExtractAdapterNode) GetChildAt(0);
		}
	}
}
