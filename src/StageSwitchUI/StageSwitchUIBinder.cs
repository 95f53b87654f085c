/*
 * Registers the two StageSwitchUI classes with FairyGUI's object factory. Run it before creating
 * either one, or the casts in CreateInstance and the nested adapter cast throw.
 */
namespace StageSwitchUI
{
    using FairyGUI;

    public class StageSwitchUIBinder
    {
        public StageSwitchUIBinder()
        {
        }

        /// <summary>Bind all UI classes in the package.</summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://70avzopagx78b", typeof(StageSwitchAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://70avzopaqqb0h", typeof(StageSwitchMainNode));
		}
    }
}
