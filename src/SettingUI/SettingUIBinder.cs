/*
 * Registers all eleven SettingUI classes with FairyGUI's object factory, mapping each package item
 * URL to the class that will be instantiated for it. BindAll must run before any SettingUI
 * component is created. Nested children, such as the panel inside SettingAdapterNode, are built
 * with whatever class is registered at that moment.
 */
namespace SettingUI
{
    using FairyGUI;

    public class SettingUIBinder
    {
        public SettingUIBinder()
        {
        }

        /// <summary>Bind all UI classes in the package.</summary>
        public static void BindAll()
        {
            // For the classes here that declare a URL constant, the string matches that constant,
            // so the two must be changed together if a package item changes.
            UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabz4", typeof(LanguageComboBoxNodeItem));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabz5", typeof(LanguageComboBoxNodePopup));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabz6", typeof(LanguageComboBoxNode));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabz9", typeof(MusicComboBoxButton));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabza", typeof(SoundComboBoxButton));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabzb", typeof(RestoreButton));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9cabzc", typeof(SupportButton));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9flbxf", typeof(UserNameNode));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9h7o83", typeof(SettingAdapterNode));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9l1yb0", typeof(SettingNode));
			UIObjectFactory.SetPackageItemExtension("ui://oo5yv8k9qqb0r", typeof(SettingMainNode));
		}
    }
}
