using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectBarNode : GProgressBar
    {
        public GImage barBg;
        public GImage gemIcon;

        public const string URL = "ui://ahxreagfgabqj";

        public static CollectBarNode CreateInstance()
        {
            return (CollectBarNode)UIPackage.CreateObject("CollectUI", "CollectBarNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            barBg = (GImage)GetChildAt(0);
            // Child 1 is skipped and child 2 holds the gem icon. Moving either image changes which
            // one each field points to.
            gemIcon = (GImage)GetChildAt(2);
        }
    }
}
