using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefMainNode : GComponent
    {
        public ChefAdapterNode adapterNode;

        public const string URL = "ui://7waa2hchqqb0f";

        public static ChefMainNode CreateInstance()
        {
            // This cast holds only after ChefUIBinder.BindAll has registered this URL. Without
            // that, CreateObject returns a plain component and the cast throws.
            return (ChefMainNode)UIPackage.CreateObject("ChefUI", "ChefMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (ChefAdapterNode)GetChildAt(0);
        }
    }
}
