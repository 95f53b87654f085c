using FairyGUI;
using FairyGUI.Utils;

namespace CollectEffectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class GemEffectNode : GComponent
    {
        public Transition ani;

        public const string URL = "ui://hv7nq2ycwj3vj";

        public static GemEffectNode CreateInstance()
        {
            return (GemEffectNode)UIPackage.CreateObject("CollectEffectUI", "GemEffectNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The index is fixed, so reordering transitions in the editor changes which animation
            // ani plays.
            ani = GetTransitionAt(0);
        }
    }
}
