/*
 * Gives a reward panel from the RewardGetUI package typed access to its title text, list and
 * button. They are fetched by child position after the base class builds the children from package
 * XML, and children 0 and 1 are left unbound.
 */
namespace RewardGetUI
{
    using FairyGUI;
    
    
    public class RewardGetNode : GComponent
    {
        public GTextField titleLabel;
		public GList list;
		public GButton getBtn;
		public const string URL = "ui://9ejfr4ekokj55";
        
        public RewardGetNode()
        {
        }
    
        public static RewardGetNode CreateInstance()
        {
            // The cast succeeds only once RewardGetUIBinder.BindAll has registered this class for
            // URL; otherwise the factory builds a plain component.
            return ((RewardGetNode)(UIPackage.CreateObject("RewardGetUI", "RewardGetNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.titleLabel = ((FairyGUI.GTextField)(this.GetChildAt(2)));
			this.list = ((FairyGUI.GList)(this.GetChildAt(3)));
			this.getBtn = ((FairyGUI.GButton)(this.GetChildAt(4)));
		}
    }
}
