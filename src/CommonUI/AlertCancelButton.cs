using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class AlertCancelButton : GButton
    {
        public GImage background;

        public const string URL = "ui://qplaitbvm3bp1c";

        public static AlertCancelButton CreateInstance()
        {
            return (AlertCancelButton)UIPackage.CreateObject("CommonUI", "AlertCancelButton");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must stay an image. Putting another layer beneath it in the editor breaks
            // this cast.
            background = (GImage)GetChildAt(0);
        }
    }
}
