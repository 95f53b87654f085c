/*
 * Maps each ChefUI package item URL to the class the FairyGUI factory should create for it. After
 * this, both UIPackage.CreateObject and the nested children built from the package come out as
 * these typed subclasses. BindAll must run before any of these components are created. Objects
 * built earlier are plain base types, and the casts in the CreateInstance and ConstructFromXML
 * methods then fail.
 */
using FairyGUI;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefUIBinder
    {
        public static void BindAll()
        {
            // Each string here must match the URL constant of the class it maps to. For example,
            // ChefMainNode.URL holds this same value.
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0f", typeof(ChefMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0g", typeof(ChefAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0h", typeof(ChefNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0j", typeof(ExtractButton));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0k", typeof(ChefCellNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0l", typeof(ChefUpdareBtn));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0m", typeof(ChefLevelBar));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0n", typeof(ChefUpgradeNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0o", typeof(ChefUpgradeMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0p", typeof(ChefUpgradeAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0r", typeof(ActivateBtn));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0s", typeof(ChefUpgradeBtn));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchqqb0t", typeof(ChefUpgradeIconNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchskbx18", typeof(ChefListNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchskbx1a", typeof(ExtractBgNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchskbx1b", typeof(ChefCellIconNode));
            // Child types are registered as well as top-level ones. ChefExtractNode casts its
            // child 1 to ChefExtractIcon during construction, so that mapping must be present too.
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchtzin11", typeof(ChefExtractNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchtzin12", typeof(ChefExtractMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchtzin13", typeof(ChefExtractAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://7waa2hchtzin15", typeof(ChefExtractIcon));
        }
    }
}
