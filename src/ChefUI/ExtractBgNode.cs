using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ExtractBgNode : GComponent
    {
        public GImage bg;
        public GImage bg2;

        public const string URL = "ui://7waa2hchskbx1a";

        public static ExtractBgNode CreateInstance()
        {
            return (ExtractBgNode)UIPackage.CreateObject("ChefUI", "ExtractBgNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both children are images, so reordering the two layers in the editor does not throw.
            // It silently swaps which field holds which layer.
            bg = (GImage)GetChildAt(0);
            bg2 = (GImage)GetChildAt(1);
        }
    }
}
