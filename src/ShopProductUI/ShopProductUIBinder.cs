/*
 * Registers the five ShopProductUI classes with FairyGUI's object factory, so components created
 * from these URLs use the typed classes, including nested ones. Call BindAll before creating any
 * of them.
 */
namespace ShopProductUI
{
    using FairyGUI;

    public class ShopProductUIBinder
    {
        public ShopProductUIBinder()
        {
        }

        /// <summary>Bind all UI classes in the package.</summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://ga8a8pe0h27612", typeof(ShopProductGemNode));
			UIObjectFactory.SetPackageItemExtension("ui://ga8a8pe0h2766", typeof(ShopProductCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://ga8a8pe0h276j", typeof(ShopProductAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://ga8a8pe0h276w", typeof(ShopProductNode));
			UIObjectFactory.SetPackageItemExtension("ui://ga8a8pe0qqb013", typeof(ShopProductMainNode));
		}
    }
}
