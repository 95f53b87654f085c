using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefUpgradeMainNode : GComponent
    {
        public ChefUpgradeAdapterNode adapterNode;

        public const string URL = "ui://7waa2hchqqb0o";

        public static ChefUpgradeMainNode CreateInstance()
        {
            return (ChefUpgradeMainNode)UIPackage.CreateObject("ChefUI", "ChefUpgradeMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must be an item registered as ChefUpgradeAdapterNode, or this cast throws
            // while the screen is being built.
            adapterNode = (ChefUpgradeAdapterNode)GetChildAt(0);
        }
    }
}
