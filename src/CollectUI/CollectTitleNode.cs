using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectTitleNode : GComponent
    {
        public GTextField titleLabel;

        public const string URL = "ui://ahxreagfpvl92";

        public static CollectTitleNode CreateInstance()
        {
            return (CollectTitleNode)UIPackage.CreateObject("CollectUI", "CollectTitleNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 and 1 carry no fields. The title must stay third in the editor's child
            // order.
            titleLabel = (GTextField)GetChildAt(2);
        }
    }
}
