using FairyGUI;

namespace CollectEffectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectEffectUIBinder
    {
        public static void BindAll()
        {
            // Call this before creating a GemEffectNode, or its CreateInstance cast throws.
            UIObjectFactory.SetPackageItemExtension("ui://hv7nq2ycwj3vj", typeof(GemEffectNode));
        }
    }
}
