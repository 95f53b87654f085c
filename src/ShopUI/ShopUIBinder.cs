/*
 * Registers the ten ShopUI classes with FairyGUI's object factory, mapping each package item URL
 * to the class instantiated for it. It must run before any ShopUI component is created, because
 * nested children such as ShopNode inside ShopAdapterNode get their type at creation time.
 */
namespace ShopUI
{
    using FairyGUI;

    public class ShopUIBinder
    {
        public ShopUIBinder()
        {
        }

        /// <summary>Bind all UI classes in the package.</summary>
        public static void BindAll()
        {
            // These strings match the URL constants of the classes shown with one, such as
            // FoodDpsNode.URL.
            UIObjectFactory.SetPackageItemExtension("ui://5l51tv0d7bsr1u", typeof(FoodDpsNode));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dg3sy12", typeof(ShopAdButton));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dg3sy16", typeof(ShopGemCostButton));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dg3sy19", typeof(ShopTitleNode));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dg3syz", typeof(ShopOrangeButton));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dl6xw1", typeof(ShopNode));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dl6xw2", typeof(ShopAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dl6xw5", typeof(ShopFoodNode));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dl6xw6", typeof(FoodCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://5l51tv0dqqb01d", typeof(ShopMainNode));
		}
    }
}
