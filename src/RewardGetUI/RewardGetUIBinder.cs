/*
 * Registers the four RewardGetUI classes with FairyGUI's object factory, so objects created from
 * these package URLs are built as those classes instead of plain components.
 */
namespace RewardGetUI
{
    using FairyGUI;

    public class RewardGetUIBinder
    {
        public RewardGetUIBinder()
        {
        }

        /// <summary>Bind all UI classes in the package.</summary>
        public static void BindAll()
        {
            // All four must be registered before the first of these components is created,
            // including ones created as children of another component.
            UIObjectFactory.SetPackageItemExtension("ui://9ejfr4ekokj55", typeof(RewardGetNode));
			UIObjectFactory.SetPackageItemExtension("ui://9ejfr4ekokj57", typeof(RewardIconNode));
			UIObjectFactory.SetPackageItemExtension("ui://9ejfr4ekokj59", typeof(RewardGetMainNode));
			UIObjectFactory.SetPackageItemExtension("ui://9ejfr4ekokj5a", typeof(RewardGetAdapterNode));
		}
    }
}
