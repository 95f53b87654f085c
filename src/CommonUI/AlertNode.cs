using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class AlertNode : GComponent
    {
        public AlertAdapterNode adapterNode;

        public const string URL = "ui://qplaitbvqqb0tadiyl";

        public static AlertNode CreateInstance()
        {
            // CommonUIBinder.BindAll must have mapped this URL first. Otherwise the returned
            // component is not an AlertNode and the cast throws.
            return (AlertNode)UIPackage.CreateObject("CommonUI", "AlertNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (AlertAdapterNode)GetChildAt(0);
        }
    }
}
