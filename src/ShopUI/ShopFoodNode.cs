/*
 * Binds a shop food cell: a status controller, two loaders, an extra image and a level text, all
 * taken by index after construction.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class ShopFoodNode : GComponent
    {
        public FairyGUI.Controller status;
		public GLoader bg;
		public GLoader iconNode;
		public GImage questionIcon;
		public GTextField levelLabel;
		public const string URL = "ui://5l51tv0dl6xw5";
        
        public ShopFoodNode()
        {
        }
    
        public static ShopFoodNode CreateInstance()
        {
            return ((ShopFoodNode)(UIPackage.CreateObject("ShopUI", "ShopFoodNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			// Controller indices are separate from child indices, so this controller 0 does not
			// clash with child 0 below.
			this.status = this.GetControllerAt(0);
			this.bg = ((FairyGUI.GLoader)(this.GetChildAt(0)));
			this.iconNode = ((FairyGUI.GLoader)(this.GetChildAt(1)));
			this.questionIcon = ((FairyGUI.GImage)(this.GetChildAt(2)));
			this.levelLabel = ((FairyGUI.GTextField)(this.GetChildAt(3)));
		}
    }
}
