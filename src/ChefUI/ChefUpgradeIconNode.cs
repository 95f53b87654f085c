/*
 * Gives typed access to the upgrade icon: a background image, a loader for the icon and a level
 * label, bound to children 0 to 2.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefUpgradeIconNode : GComponent
    {
        public GImage bg;
        public GLoader iconNode;
        public GTextField levelLabel;

        public const string URL = "ui://7waa2hchqqb0t";

        public static ChefUpgradeIconNode CreateInstance()
        {
            return (ChefUpgradeIconNode)UIPackage.CreateObject("ChefUI", "ChefUpgradeIconNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GImage)GetChildAt(0);
            // Child 1 is a GLoader rather than a GImage, so the picture it shows is chosen through
            // the loader's url at run time.
            iconNode = (GLoader)GetChildAt(1);
            levelLabel = (GTextField)GetChildAt(2);
        }
    }
}
