/*
 * Gives typed access to the collect popup layout: a full-screen close button, the CollectNode
 * content, a graph named goldPigBtn and a close button.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectAdapterNode : GComponent
    {
        public GButton fullScreenCloseButton;
        public CollectNode mainNode;
        public GGraph goldPigBtn;
        public GButton closeButton;

        public const string URL = "ui://ahxreagfpvl91";

        public static CollectAdapterNode CreateInstance()
        {
            return (CollectAdapterNode)UIPackage.CreateObject("CollectUI", "CollectAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            fullScreenCloseButton = (GButton)GetChildAt(0);
            mainNode = (CollectNode)GetChildAt(1);
            // Child 2 is typed as GGraph, not GButton. No button state or title is available
            // through this field.
            goldPigBtn = (GGraph)GetChildAt(2);
            closeButton = (GButton)GetChildAt(3);
        }
    }
}
