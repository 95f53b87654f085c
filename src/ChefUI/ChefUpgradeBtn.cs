/*
 * Gives typed access to the ChefUI button ChefUpgradeBtn: a status controller plus two text
 * fields, a count and a max-level label.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefUpgradeBtn : GButton
    {
        public Controller status;
        public GTextField countLabel;
        public GTextField maxLevelLabel;

        public const string URL = "ui://7waa2hchqqb0s";

        public static ChefUpgradeBtn CreateInstance()
        {
            return (ChefUpgradeBtn)UIPackage.CreateObject("ChefUI", "ChefUpgradeBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            status = GetControllerAt(0);
            // Only children 3 and 5 get fields. The remaining children can still be reached
            // through GetChildAt, but not by name.
            countLabel = (GTextField)GetChildAt(3);
            maxLevelLabel = (GTextField)GetChildAt(5);
        }
    }
}
