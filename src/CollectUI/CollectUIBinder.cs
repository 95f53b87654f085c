/*
 * Maps each CollectUI package item URL to its C# class for the FairyGUI factory. BindAll must run
 * before the package objects are created, so that CreateInstance and the child casts in these
 * classes receive the typed subclasses.
 */
using FairyGUI;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectUIBinder
    {
        public static void BindAll()
        {
            // Each URL must equal the URL constant on the class it maps to. For example,
            // CollectAwardsCellNode1.URL matches the next entry.
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfdsuq9", typeof(CollectAwardsCellNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfdsuqb", typeof(CollectAwardsCellNode1));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfdsuqc", typeof(CollectAwardsCellNode2));
            // PopupTitleNode is registered because CollectNode casts its child 0 to this type.
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfg3syk", typeof(PopupTitleNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfgabqj", typeof(CollectBarNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfpvl91", typeof(CollectAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfpvl92", typeof(CollectTitleNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfpvl93", typeof(CollectIemNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfpvl94", typeof(CollectCommonNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfpvl95", typeof(CollectNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfqqb0l", typeof(CollectMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://ahxreagfwj3v8", typeof(CollectCommonListNode));
        }
    }
}
