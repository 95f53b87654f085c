/*
 * Maps each AdUpgradeFoodUI package item URL to its C# class, so FairyGUI creates these subclasses
 * and runs their ConstructFromXML bindings. It must run before any of these objects are created.
 */
using FairyGUI;

namespace AdUpgradeFoodUI
{
	public partial class AdUpgradeFoodUIBinder
	{		
		/// <summary>
		/// 绑定视图
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(AdButton.URL, typeof(AdButton));
			UIObjectFactory.SetPackageItemExtension(FoodAttributeNode.URL, typeof(FoodAttributeNode));
			UIObjectFactory.SetPackageItemExtension(AdUpgradeFoodMainNode.URL, typeof(AdUpgradeFoodMainNode));
			UIObjectFactory.SetPackageItemExtension(AdUpgradeFoodAdapterNode.URL, typeof(AdUpgradeFoodAdapterNode));
		}
	}
}
