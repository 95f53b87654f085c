/*
 * A ShopUI button subclass that adds only a typed background image at child 0, bound when the
 * button is built from package XML.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class ShopAdButton : GButton
    {
        public GImage bg;
		public const string URL = "ui://5l51tv0dg3sy12";
        
        public ShopAdButton()
        {
        }
    
        public static ShopAdButton CreateInstance()
        {
            return ((ShopAdButton)(UIPackage.CreateObject("ShopUI", "ShopAdButton")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
		}
    }
}
