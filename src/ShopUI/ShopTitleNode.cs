/*
 * Binds two text fields at children 1 and 2 of a ShopUI title component; child 0 is left unbound.
 */
namespace ShopUI
{
    using FairyGUI;
    
    
    public class ShopTitleNode : GComponent
    {
        public GTextField titleLabel1;
		public GTextField titleLabel2;
		public const string URL = "ui://5l51tv0dg3sy19";
        
        public ShopTitleNode()
        {
        }
    
        public static ShopTitleNode CreateInstance()
        {
            return ((ShopTitleNode)(UIPackage.CreateObject("ShopUI", "ShopTitleNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			// If the package adds or reorders children before these two, the indices here must
			// change to match.
			this.titleLabel1 = ((FairyGUI.GTextField)(this.GetChildAt(1)));
			this.titleLabel2 = ((FairyGUI.GTextField)(this.GetChildAt(2)));
		}
    }
}
