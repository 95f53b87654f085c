using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class AlertSurePopupNode : GComponent
    {
        public AlertSureAdapterNode adapterNode;

        public const string URL = "ui://qplaitbvqqb0tadiyk";

        public static AlertSurePopupNode CreateInstance()
        {
            return (AlertSurePopupNode)UIPackage.CreateObject("CommonUI", "AlertSurePopupNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must map to AlertSureAdapterNode, registered by CommonUIBinder.BindAll, or
            // construction throws here.
            adapterNode = (AlertSureAdapterNode)GetChildAt(0);
        }
    }
}
