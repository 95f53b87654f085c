/*
 * Label subclass for a food attribute entry that binds the child at index 2 as coutLabel when
 * FairyGUI constructs it from XML.
 */
using FairyGUI;

namespace AdUpgradeFoodUI
{
	public partial class FoodAttributeNode : GLabel
	{
		public GTextField coutLabel;

		public const string URL = "ui://6ea54po9fy0rj";

		public static FoodAttributeNode CreateInstance()
		{
			return (FoodAttributeNode) UIPackage.CreateObject("AdUpgradeFoodUI", "FoodAttributeNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			coutLabel = (GTextField) GetChildAt(2);
		}
	}
}
