/*
 * Gives typed access to an alert dialog's content: a status controller, a label background, a
 * rich-text message, confirm and cancel buttons, and a close button.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class AlertContentNode : GComponent
    {
        public Controller status;
        public GLabel background;
        public GRichTextField contentLabel;
        public AlertConfirmButton confirmButton;
        public AlertCancelButton cancelButton;
        public GButton closeButton;

        public const string URL = "ui://qplaitbvm5umta7d";

        public static AlertContentNode CreateInstance()
        {
            return (AlertContentNode)UIPackage.CreateObject("CommonUI", "AlertContentNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 is indexed apart from the children.
            status = GetControllerAt(0);
            background = (GLabel)GetChildAt(0);
            contentLabel = (GRichTextField)GetChildAt(1);
            // The confirm and cancel buttons are custom classes, so CommonUIBinder must have
            // registered them before the dialog is built, or these casts fail.
            confirmButton = (AlertConfirmButton)GetChildAt(2);
            cancelButton = (AlertCancelButton)GetChildAt(3);
            closeButton = (GButton)GetChildAt(4);
        }
    }
}
