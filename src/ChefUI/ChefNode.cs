/*
 * Gives typed access to the ChefUI item ChefNode: two background images, a title, a nested
 * ChefListNode and a guide graph, each bound to a field when the package builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefNode : GComponent
    {
        public GImage bg;
        public GImage bg1;
        public GTextField titleLabel;
        public ChefListNode listNode;
        public GGraph guideNode;

        public const string URL = "ui://7waa2hchqqb0h";

        public static ChefNode CreateInstance()
        {
            return (ChefNode)UIPackage.CreateObject("ChefUI", "ChefNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Fields follow child order 0 to 4. Child 3 must be created as ChefListNode, which
            // needs ChefUIBinder.BindAll to have run, or that cast fails.
            bg = (GImage)GetChildAt(0);
            bg1 = (GImage)GetChildAt(1);
            titleLabel = (GTextField)GetChildAt(2);
            listNode = (ChefListNode)GetChildAt(3);
            guideNode = (GGraph)GetChildAt(4);
        }
    }
}
