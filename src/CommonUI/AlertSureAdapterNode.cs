/*
 * Gives typed access to a confirm-only alert: a label background, a rich-text message, an
 * AlertConfirmButton and a group, all taken from children 0 to 3.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class AlertSureAdapterNode : GComponent
    {
        public GLabel background;
        public GRichTextField contentLabel;
        public AlertConfirmButton confirmButton;
        public GGroup mainGruop;

        public const string URL = "ui://qplaitbvf4hwtago";

        public static AlertSureAdapterNode CreateInstance()
        {
            return (AlertSureAdapterNode)UIPackage.CreateObject("CommonUI", "AlertSureAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            background = (GLabel)GetChildAt(0);
            contentLabel = (GRichTextField)GetChildAt(1);
            confirmButton = (AlertConfirmButton)GetChildAt(2);
            // In FairyGUI, a group counts as a child in this ordering, so it sits at index 3 after
            // the three visible items.
            mainGruop = (GGroup)GetChildAt(3);
        }
    }
}
