/*
 * Binds the product panel's title background, title text and list from children 0 to 2 after
 * construction from package XML; ShopProductAdapterNode holds it as mainNode.
 */
namespace ShopProductUI
{
    using FairyGUI;
    
    
    public class ShopProductNode : GComponent
    {
        public GImage titleBg;
		public GTextField title;
		public GList list;
		public const string URL = "ui://ga8a8pe0h276w";
        
        public ShopProductNode()
        {
        }
    
        public static ShopProductNode CreateInstance()
        {
            // The ShopProductUI package must already be added to UIPackage before this is called.
            return ((ShopProductNode)(UIPackage.CreateObject("ShopProductUI", "ShopProductNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.titleBg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			this.title = ((FairyGUI.GTextField)(this.GetChildAt(1)));
			this.list = ((FairyGUI.GList)(this.GetChildAt(2)));
		}
    }
}
