using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
    /*This is an automated generated class by FairyGUI. Please do not modify it.*/

    public class CollectMainNode : GComponent
    {
        public CollectAdapterNode adapterNode;

        public const string URL = "ui://ahxreagfqqb0l";

        public static CollectMainNode CreateInstance()
        {
            // The cast succeeds only once CollectUIBinder.BindAll has mapped this URL to
            // CollectMainNode. Otherwise CreateObject yields a plain GComponent.
            return (CollectMainNode)UIPackage.CreateObject("CollectUI", "CollectMainNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            adapterNode = (CollectAdapterNode)GetChildAt(0);
        }
    }
}
