/*
 * Registers the five MergeFoodUI classes against their item URLs so that CreateObject and nested
 * children build them; MergeFoodMainNode is mapped by literal URL.
 */
using FairyGUI;

namespace MergeFoodUI
{
	public class MergeFoodUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(FoodIconNode.URL, typeof(FoodIconNode));
			UIObjectFactory.SetPackageItemExtension(MergeFoodNode.URL, typeof(MergeFoodNode));
			UIObjectFactory.SetPackageItemExtension(MergeFoodAdapterNode.URL, typeof(MergeFoodAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://i3j9afomqqb0s", typeof(MergeFoodMainNode));
			UIObjectFactory.SetPackageItemExtension(FoodInfoNode.URL, typeof(FoodInfoNode));
		}
	}
}
