/*
 * Gives typed access to the upgrade panel content: a controller, two backgrounds, a
 * ChefUpgradeIconNode, name and rich-text description labels, an ActivateBtn and a ChefUpgradeBtn.
 * It holds these fields so that callers can set the text and icon and hook up the two buttons.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefUpgradeNode : GComponent
    {
        public Controller onlyUpgradeStatus;
        public GImage bg;
        public GImage bg1;
        public ChefUpgradeIconNode iconNode;
        public GTextField nameLabel;
        public GRichTextField descLabel;
        public ActivateBtn activateBtn;
        public ChefUpgradeBtn upgradeBtn;

        public const string URL = "ui://7waa2hchqqb0n";

        public static ChefUpgradeNode CreateInstance()
        {
            return (ChefUpgradeNode)UIPackage.CreateObject("ChefUI", "ChefUpgradeNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 is bound on its own index sequence, apart from the children. Its pages
            // are set in the package.
            onlyUpgradeStatus = GetControllerAt(0);
            bg = (GImage)GetChildAt(0);
            bg1 = (GImage)GetChildAt(1);
            iconNode = (ChefUpgradeIconNode)GetChildAt(2);
            nameLabel = (GTextField)GetChildAt(3);
            descLabel = (GRichTextField)GetChildAt(4);
            // Children 5 and 6 are cast to the custom button classes, so ChefUIBinder must
            // register ActivateBtn and ChefUpgradeBtn before this node is created.
            activateBtn = (ActivateBtn)GetChildAt(5);
            upgradeBtn = (ChefUpgradeBtn)GetChildAt(6);
        }
    }
}
