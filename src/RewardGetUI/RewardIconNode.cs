/*
 * Binds one reward icon cell to a background image, an icon loader and two text fields, taken from
 * children 0 to 3 in order after the package XML builds them.
 */
namespace RewardGetUI
{
    using FairyGUI;
    
    
    public class RewardIconNode : GComponent
    {
        public GImage bg;
		public GLoader iconNode;
		public GTextField countLabel;
		public GTextField nameLabel;
		public const string URL = "ui://9ejfr4ekokj57";
        
        public RewardIconNode()
        {
        }
    
        public static RewardIconNode CreateInstance()
        {
            return ((RewardIconNode)(UIPackage.CreateObject("RewardGetUI", "RewardIconNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			// This is a GLoader rather than an image, so the icon shown can be set by URL at run
			// time.
			this.iconNode = ((FairyGUI.GLoader)(this.GetChildAt(1)));
			this.countLabel = ((FairyGUI.GTextField)(this.GetChildAt(2)));
			this.nameLabel = ((FairyGUI.GTextField)(this.GetChildAt(3)));
		}
    }
}
