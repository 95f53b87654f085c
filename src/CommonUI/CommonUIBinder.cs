/*
 * Maps each CommonUI package item URL to its C# class for the FairyGUI factory. BindAll must run
 * before any of these items are created, so that the casts in CreateInstance and ConstructFromXML
 * receive the typed classes.
 */
using FairyGUI;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CommonUIBinder
    {
        public static void BindAll()
        {
            // Each string must match the URL constant of the class it maps to. For example,
            // AlertSureAdapterNode.URL is this value.
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvf4hwtago", typeof(AlertSureAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvg7oo0", typeof(AlertAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvm3bp1c", typeof(AlertCancelButton));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvm5umta7d", typeof(AlertContentNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvnge3tah7", typeof(IncomeCountNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvnge3tah8", typeof(EffectPoolNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvnge3tah9", typeof(LocusAnimationNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvnge3taha", typeof(ObjectLocusNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvnge3tahb", typeof(ObjectNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvpfu211", typeof(AlertConfirmButton));
            // AlertSurePopupNode and AlertNode are registered here, along with their adapter
            // children, so that the nested casts in both work.
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvqqb0tadiyk", typeof(AlertSurePopupNode));
            UIObjectFactory.SetPackageItemExtension("ui://qplaitbvqqb0tadiyl", typeof(AlertNode));
        }
    }
}
