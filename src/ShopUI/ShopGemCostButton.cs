/*
 * A button with a controller at index 0, a background image at child 0 and a group at child 3;
 * children 1 and 2 are left unbound.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class ShopGemCostButton : GButton
    {
        public FairyGUI.Controller countColorStatus;
		public GImage bg;
		public GGroup countGroup;
		public const string URL = "ui://5l51tv0dg3sy16";
        
        public ShopGemCostButton()
        {
        }
    
        public static ShopGemCostButton CreateInstance()
        {
            return ((ShopGemCostButton)(UIPackage.CreateObject("ShopUI", "ShopGemCostButton")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.countColorStatus = this.GetControllerAt(0);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			// Only the group is bound, so the elements inside it are reachable through the
			// component's children rather than through typed fields.
			this.countGroup = ((FairyGUI.GGroup)(this.GetChildAt(3)));
		}
    }
}
