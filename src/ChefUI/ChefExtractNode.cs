/*
 * Gives typed access to the ChefUI item ChefExtractNode, binding its icon, name, rich-text
 * description, a graph holder and two transitions to fields once the package has built it. Callers
 * get an instance from CreateInstance and then read these fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace ChefUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class ChefExtractNode : GComponent
    {
        public ChefExtractIcon iconNode;
        public GTextField nameLabel;
        public GRichTextField descLabel;
        public GGraph eftSaNode;
        public Transition showInAni;
        public Transition showOutAni;

        public const string URL = "ui://7waa2hchtzin11";

        public static ChefExtractNode CreateInstance()
        {
            return (ChefExtractNode)UIPackage.CreateObject("ChefUI", "ChefExtractNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 gets no field, so the indices start at 1. If the children in the package are
            // reordered, these casts fail during construction.
            iconNode = (ChefExtractIcon)GetChildAt(1);
            nameLabel = (GTextField)GetChildAt(2);
            descLabel = (GRichTextField)GetChildAt(3);
            eftSaNode = (GGraph)GetChildAt(4);
            showInAni = GetTransitionAt(0);
            showOutAni = GetTransitionAt(1);
        }
    }
}
