/*
 * Gives typed access to the collect panel content: two controllers, a PopupTitleNode title, two
 * tab buttons, a loader background, a list and three transitions. Callers can switch tabs through
 * the controllers and play the transitions by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectNode : GComponent
    {
        public Controller status;
        public Controller showType;
        public PopupTitleNode titleBg;
        public GButton tabBtn1;
        public GButton tabBtn2;
        public GLoader bg;
        public GList list;
        public Transition showAni;
        public Transition tapAni1;
        public Transition tapAni2;

        public const string URL = "ui://ahxreagfpvl95";

        public static CollectNode CreateInstance()
        {
            return (CollectNode)UIPackage.CreateObject("CollectUI", "CollectNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers 0 and 1 are bound by index. Swapping their order in the package would
            // swap status and showType without any error.
            status = GetControllerAt(0);
            showType = GetControllerAt(1);
            // Child 0 must be a PopupTitleNode, which CollectUIBinder registers.
            titleBg = (PopupTitleNode)GetChildAt(0);
            tabBtn1 = (GButton)GetChildAt(1);
            tabBtn2 = (GButton)GetChildAt(2);
            bg = (GLoader)GetChildAt(3);
            list = (GList)GetChildAt(4);
            // The three transitions are also taken by position, so their order in the package
            // decides which field plays which animation.
            showAni = GetTransitionAt(0);
            tapAni1 = GetTransitionAt(1);
            tapAni2 = GetTransitionAt(2);
        }
    }
}
