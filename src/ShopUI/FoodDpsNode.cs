/*
 * Binds an icon image at child 1 and a text field at child 2 of a ShopUI component; child 0 is not
 * bound.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class FoodDpsNode : GComponent
    {
        public GImage attackIcon;
		public GTextField dpsLabel;
		public const string URL = "ui://5l51tv0d7bsr1u";
        
        public FoodDpsNode()
        {
        }
    
        public static FoodDpsNode CreateInstance()
        {
            return ((FoodDpsNode)(UIPackage.CreateObject("ShopUI", "FoodDpsNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.attackIcon = ((FairyGUI.GImage)(this.GetChildAt(1)));
			// If the package reorders its children, these casts either throw or bind the wrong
			// element.
			this.dpsLabel = ((FairyGUI.GTextField)(this.GetChildAt(2)));
		}
    }
}
