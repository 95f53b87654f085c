/*
 * Gives typed access to the ChefUI button ChefUpdareBtn: a status controller, a loader background,
 * lock and gem icons, and a gem count label.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefUpdareBtn : GButton
    {
        public Controller status;
        public GLoader bg;
        public GImage lockIcon;
        public GImage gemIcon;
        public GTextField gemCountLabel;

        public const string URL = "ui://7waa2hchqqb0l";

        public static ChefUpdareBtn CreateInstance()
        {
            return (ChefUpdareBtn)UIPackage.CreateObject("ChefUI", "ChefUpdareBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers are indexed separately from children. Controller 0 is bound here, while
            // child 0 is the loader.
            status = GetControllerAt(0);
            bg = (GLoader)GetChildAt(0);
            lockIcon = (GImage)GetChildAt(1);
            gemIcon = (GImage)GetChildAt(2);
            gemCountLabel = (GTextField)GetChildAt(3);
        }
    }
}
