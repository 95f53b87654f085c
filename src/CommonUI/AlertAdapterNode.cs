using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class AlertAdapterNode : GComponent
    {
        public AlertContentNode contentNode;

        public const string URL = "ui://qplaitbvg7oo0";

        public static AlertAdapterNode CreateInstance()
        {
            return (AlertAdapterNode)UIPackage.CreateObject("CommonUI", "AlertAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must be registered as AlertContentNode through CommonUIBinder.BindAll before
            // creation, or this cast throws.
            contentNode = (AlertContentNode)GetChildAt(0);
        }
    }
}
