/*
 * Gives typed access to the upgrade popup's layout: a full-screen close button, the
 * ChefUpgradeNode content and a close button, bound in child order.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefUpgradeAdapterNode : GComponent
    {
        public GButton fullScreenCloseButton;
        public ChefUpgradeNode mainNode;
        public GButton closeButton;

        public const string URL = "ui://7waa2hchqqb0p";

        public static ChefUpgradeAdapterNode CreateInstance()
        {
            return (ChefUpgradeAdapterNode)UIPackage.CreateObject("ChefUI", "ChefUpgradeAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            fullScreenCloseButton = (GButton)GetChildAt(0);
            // This cast needs ChefUpgradeNode to be registered by ChefUIBinder before the popup is
            // created.
            mainNode = (ChefUpgradeNode)GetChildAt(1);
            closeButton = (GButton)GetChildAt(2);
        }
    }
}
