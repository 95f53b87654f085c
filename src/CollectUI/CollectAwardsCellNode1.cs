/*
 * Gives typed access to one awards cell layout, exposing its title and description text fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectAwardsCellNode1 : GComponent
    {
        public GTextField titleLabel;
        public GTextField descLabel;

        public const string URL = "ui://ahxreagfdsuqb";

        public static CollectAwardsCellNode1 CreateInstance()
        {
            return (CollectAwardsCellNode1)UIPackage.CreateObject("CollectUI", "CollectAwardsCellNode1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 2 get no fields. The title must stay child 3 and the description child
            // 4 in the package, or these casts fail.
            titleLabel = (GTextField)GetChildAt(3);
            descLabel = (GTextField)GetChildAt(4);
        }
    }
}
