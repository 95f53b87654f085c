/*
 * Binds the shop container: two buttons, the nested ShopNode panel and two graph shapes. All of
 * them are fetched by child indices 0 to 4 right after the base class builds them from package
 * XML.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class ShopAdapterNode : GComponent
    {
        public GButton fullScreenCloseButton;
		public ShopNode mainNode;
		public GButton closeButton;
		public GGraph closeGuideNode;
		public GGraph tapGuideNode;
		public const string URL = "ui://5l51tv0dl6xw2";
        
        public ShopAdapterNode()
        {
        }
    
        public static ShopAdapterNode CreateInstance()
        {
            return ((ShopAdapterNode)(UIPackage.CreateObject("ShopUI", "ShopAdapterNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.fullScreenCloseButton = ((FairyGUI.GButton)(this.GetChildAt(0)));
			// ShopUIBinder.BindAll must have registered ShopNode before this container is created,
			// or this cast throws.
			this.mainNode = ((ShopUI.ShopNode)(this.GetChildAt(1)));
			this.closeButton = ((FairyGUI.GButton)(this.GetChildAt(2)));
			this.closeGuideNode = ((FairyGUI.GGraph)(this.GetChildAt(3)));
			this.tapGuideNode = ((FairyGUI.GGraph)(this.GetChildAt(4)));
		}
    }
}
