/*
 * Caches the name and damage labels of the food info panel after the base build.
 */
using FairyGUI;
using UnityEngine;
using FairyGUI.Utils;

namespace MergeFoodUI
{
	public class FoodInfoNode : GComponent
	{
		public GTextField foodNameLabel;
		public GTextField damageLabel;
		public const string URL = "ui://i3j9afoms4be11";

		public static FoodInfoNode CreateInstance()
		{
			return (FoodInfoNode)UIPackage.CreateObject("MergeFoodUI", "FoodInfoNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			foodNameLabel = (GTextField)GetChildAt(0);
			// Index 1 is skipped, so damageLabel is the third child.
			damageLabel = (GTextField)GetChildAt(2);
		}
	}
}
