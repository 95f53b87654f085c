using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefLevelBar : GProgressBar
    {
        public GImage bg;

        public const string URL = "ui://7waa2hchqqb0m";

        public static ChefLevelBar CreateInstance()
        {
            return (ChefLevelBar)UIPackage.CreateObject("ChefUI", "ChefLevelBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must stay an image, or this cast throws when the bar is built.
            bg = (GImage)GetChildAt(0);
        }
    }
}
