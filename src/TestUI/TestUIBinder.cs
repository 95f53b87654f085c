/*
 * Registers the seven TestUI classes with FairyGUI's object factory, so creating any of these
 * package items, directly or as a nested child, yields the typed class. Call it before the first
 * TestUI component is created.
 */
namespace TestUI
{
    using FairyGUI;

    public class TestUIBinder
    {
        public TestUIBinder()
        {
        }

        /// <summary>Bind all UI classes in the package.</summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://szy81fhdojsc0", typeof(TestMAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://szy81fhdojsc1", typeof(TestCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://szy81fhdqqb0f", typeof(TestMainNode));
			UIObjectFactory.SetPackageItemExtension("ui://szy81fhdqqb0g", typeof(TestNode));
			UIObjectFactory.SetPackageItemExtension("ui://szy81fhdsq6i2", typeof(TestAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://szy81fhdwjnxd", typeof(TestListClippingNode));
			UIObjectFactory.SetPackageItemExtension("ui://szy81fhdwjnxe", typeof(TestClippingCellNode));
		}
    }
}
