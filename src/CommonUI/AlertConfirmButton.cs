using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class AlertConfirmButton : GButton
    {
        public Controller status;
        public GImage bg;

        public const string URL = "ui://qplaitbvpfu211";

        public static AlertConfirmButton CreateInstance()
        {
            return (AlertConfirmButton)UIPackage.CreateObject("CommonUI", "AlertConfirmButton");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 and child 0 are counted in separate lists, so moving one does not shift
            // the other.
            status = GetControllerAt(0);
            bg = (GImage)GetChildAt(0);
        }
    }
}
