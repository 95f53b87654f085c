using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefListNode : GComponent
    {
        public GList list;
        public GGraph maskNode;

        public const string URL = "ui://7waa2hchskbx18";

        public static ChefListNode CreateInstance()
        {
            return (ChefListNode)UIPackage.CreateObject("ChefUI", "ChefListNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 0 must be the list and index 1 the graph. Swapping them in the editor breaks
            // both casts at construction.
            list = (GList)GetChildAt(0);
            maskNode = (GGraph)GetChildAt(1);
        }
    }
}
