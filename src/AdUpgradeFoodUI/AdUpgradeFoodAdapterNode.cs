/*
 * Exposes the upgrade-food panel's controller and twelve children as typed fields, which
 * ConstructFromXML fills in when FairyGUI builds the component from its package XML. Callers use
 * these fields after construction to reach the icons, labels, attribute node and the ad, gem and
 * close buttons.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace AdUpgradeFoodUI
{
	public partial class AdUpgradeFoodAdapterNode : GComponent
	{
		public Controller status;
		public GGraph foodEffectGraph;
		public GLoader upgradeFoodIcon;
		public GTextField upgradeFoodNameLabel;
		public GImage upgradeArrorIcon;
		public GTextField foodNameLabel;
		public GLoader foodIcon;
		public FoodAttributeNode attributeNode;
		public GTextField upgradeLevelLabel;
		public GTextField foodLevelLabel;
		public AdButton adBtn;
		public GButton gemBtn;
		public GButton closeButton;

		public const string URL = "ui://6ea54po9txbt2";

		public static AdUpgradeFoodAdapterNode CreateInstance()
		{
			return (AdUpgradeFoodAdapterNode) UIPackage.CreateObject("AdUpgradeFoodUI", "AdUpgradeFoodAdapterNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			// Binding starts at child index 1 and leaves index 0 unbound. Each cast throws if the
			// package's child order or child types change.
			foodEffectGraph = (GGraph) GetChildAt(1);
			upgradeFoodIcon = (GLoader) GetChildAt(2);
			upgradeFoodNameLabel = (GTextField) GetChildAt(3);
			upgradeArrorIcon = (GImage) GetChildAt(4);
			foodNameLabel = (GTextField) GetChildAt(5);
			foodIcon = (GLoader) GetChildAt(6);
			attributeNode = (FoodAttributeNode) GetChildAt(7);
			upgradeLevelLabel = (GTextField) GetChildAt(8);
			foodLevelLabel = (GTextField) GetChildAt(9);
			adBtn = (AdButton) GetChildAt(10);
			gemBtn = (GButton) GetChildAt(11);
			closeButton = (GButton) GetChildAt(12);
		}
	}
}
