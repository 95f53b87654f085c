/*
 * A button subclass that binds its first controller and a background loader at child 0, so the
 * background can be changed by URL and the controller switched by page.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class ShopOrangeButton : GButton
    {
        public FairyGUI.Controller status;
		public GLoader bg;
		public const string URL = "ui://5l51tv0dg3syz";
        
        public ShopOrangeButton()
        {
        }
    
        public static ShopOrangeButton CreateInstance()
        {
            return ((ShopOrangeButton)(UIPackage.CreateObject("ShopUI", "ShopOrangeButton")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
			this.bg = ((FairyGUI.GLoader)(this.GetChildAt(0)));
		}
    }
}
