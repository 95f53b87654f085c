using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class PopupTitleNode : GLabel
    {
        public Controller colorStatus;
        public GLoader titleBg;

        public const string URL = "ui://ahxreagfg3syk";

        public static PopupTitleNode CreateInstance()
        {
            return (PopupTitleNode)UIPackage.CreateObject("CollectUI", "PopupTitleNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 and child 0 are fetched by position. A loader must stay first among the
            // children, or this cast throws.
            colorStatus = GetControllerAt(0);
            titleBg = (GLoader)GetChildAt(0);
        }
    }
}
