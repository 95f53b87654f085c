/*
 * Binds a gem display cell: a background image, an icon image and a count text at children 0 to 2,
 * all set after the base class constructs the component.
 */
namespace ShopProductUI
{
    using FairyGUI;
    
    
    public class ShopProductGemNode : GComponent
    {
        public GImage bg;
		public GImage iconNode;
		public GTextField countLabel;
		public const string URL = "ui://ga8a8pe0h27612";
        
        public ShopProductGemNode()
        {
        }
    
        public static ShopProductGemNode CreateInstance()
        {
            return ((ShopProductGemNode)(UIPackage.CreateObject("ShopProductUI", "ShopProductGemNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			// Each index must match the package's child order, and a type mismatch makes the cast
			// throw during construction.
			this.iconNode = ((FairyGUI.GImage)(this.GetChildAt(1)));
			this.countLabel = ((FairyGUI.GTextField)(this.GetChildAt(2)));
		}
    }
}
