/*
 * Binds the shop product container: a label at child 0, the nested ShopProductNode at child 1 and
 * a button at child 2. They are read in that order after the package XML builds them.
 */
namespace ShopProductUI
{
    using FairyGUI;
    
    
    public class ShopProductAdapterNode : GComponent
    {
        public GLabel resourceNode;
		public ShopProductNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://ga8a8pe0h276j";
        
        public ShopProductAdapterNode()
        {
        }
    
        public static ShopProductAdapterNode CreateInstance()
        {
            return ((ShopProductAdapterNode)(UIPackage.CreateObject("ShopProductUI", "ShopProductAdapterNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.resourceNode = ((FairyGUI.GLabel)(this.GetChildAt(0)));
			// ShopProductUIBinder.BindAll must have registered ShopProductNode first, or this cast
			// throws.
			this.mainNode = ((ShopProductUI.ShopProductNode)(this.GetChildAt(1)));
			this.closeButton = ((FairyGUI.GButton)(this.GetChildAt(2)));
		}
    }
}
