/*
 * Typed wrapper for the upgrade-food root component, holding its background image and the adapter
 * node that carries the panel.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AdUpgradeFoodUI
{
	public partial class AdUpgradeFoodMainNode : GComponent
	{
		public GImage bg;
		public AdUpgradeFoodAdapterNode adapterNode;

		public const string URL = "ui://6ea54po9qqb0x";

		public static AdUpgradeFoodMainNode CreateInstance()
		{
			return (AdUpgradeFoodMainNode) UIPackage.CreateObject("AdUpgradeFoodUI", "AdUpgradeFoodMainNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage) GetChildAt(0);
			// This cast needs AdUpgradeFoodAdapterNode to be registered by the binder first.
			adapterNode = (AdUpgradeFoodAdapterNode) GetChildAt(1);
		}
	}
}
