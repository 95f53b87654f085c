using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectCommonListNode : GComponent
    {
        public GList list;

        public const string URL = "ui://ahxreagfwj3v8";

        public static CollectCommonListNode CreateInstance()
        {
            return (CollectCommonListNode)UIPackage.CreateObject("CollectUI", "CollectCommonListNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must stay the list. Any other type placed first makes construction throw an
            // InvalidCastException.
            list = (GList)GetChildAt(0);
        }
    }
}
