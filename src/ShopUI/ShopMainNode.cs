/*
 * A top-level shop component whose one bound child, at index 0, is the ShopAdapterNode that holds
 * the shop panel.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class ShopMainNode : GComponent
    {
        public ShopAdapterNode adapterNode;
		public const string URL = "ui://5l51tv0dqqb01d";
        
        public ShopMainNode()
        {
        }
    
        public static ShopMainNode CreateInstance()
        {
            return ((ShopMainNode)(UIPackage.CreateObject("ShopUI", "ShopMainNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			// This throws if ShopAdapterNode was not registered before creation.
			this.adapterNode = ((ShopUI.ShopAdapterNode)(this.GetChildAt(0)));
		}
    }
}
