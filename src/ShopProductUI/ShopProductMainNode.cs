/*
 * A top-level shop product component that binds a background image at child 0 and the
 * ShopProductAdapterNode at child 1, through which the product panel is reached.
 */
namespace ShopProductUI
{
    using FairyGUI;
    
    
    public class ShopProductMainNode : GComponent
    {
        public GImage bg;
		public ShopProductAdapterNode adapterNode;
		public const string URL = "ui://ga8a8pe0qqb013";
        
        public ShopProductMainNode()
        {
        }
    
        public static ShopProductMainNode CreateInstance()
        {
            return ((ShopProductMainNode)(UIPackage.CreateObject("ShopProductUI", "ShopProductMainNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			// This works only if ShopProductUIBinder.BindAll ran before creation.
			this.adapterNode = ((ShopProductUI.ShopProductAdapterNode)(this.GetChildAt(1)));
		}
    }
}
