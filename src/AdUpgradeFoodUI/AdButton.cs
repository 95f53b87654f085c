/*
 * Wraps the AdButton package item as a typed button. The cast in CreateInstance only succeeds
 * after AdUpgradeFoodUIBinder.BindAll has registered URL for this class.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AdUpgradeFoodUI
{
	public partial class AdButton : GButton
	{
		public Controller showAdStatus;
		public GLoader bg;
		public GTextField title1;

		public const string URL = "ui://6ea54po97bsry";

		public static AdButton CreateInstance()
		{
			return (AdButton) UIPackage.CreateObject("AdUpgradeFoodUI", "AdButton");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			showAdStatus = GetControllerAt(0);
			// Children are bound by position, and index 1 is skipped.
			bg = (GLoader) GetChildAt(0);
			title1 = (GTextField) GetChildAt(2);
		}
	}
}
