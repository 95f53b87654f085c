/*
 * Gives typed access to another awards cell layout: one text label and two unlock labels, taken
 * from children 1 to 3.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectAwardsCellNode2 : GComponent
    {
        public GTextField textLabel;
        public GTextField unlockLabel1;
        public GTextField unlockLabel2;

        public const string URL = "ui://ahxreagfdsuqc";

        public static CollectAwardsCellNode2 CreateInstance()
        {
            return (CollectAwardsCellNode2)UIPackage.CreateObject("CollectUI", "CollectAwardsCellNode2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is skipped. All three fields are plain GTextField, so a reorder among them
            // would not fail the casts, but it would quietly swap which label is which.
            textLabel = (GTextField)GetChildAt(1);
            unlockLabel1 = (GTextField)GetChildAt(2);
            unlockLabel2 = (GTextField)GetChildAt(3);
        }
    }
}
