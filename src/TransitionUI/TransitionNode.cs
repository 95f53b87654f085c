/*
 * Binds a background image at child 0 and the TransitionAdapterNode at child 1; that node's ani
 * transition is reached through adapterNode.
 */
namespace TransitionUI
{
    using FairyGUI;
    
    
    public class TransitionNode : GComponent
    {
        public GImage bg;
		public TransitionAdapterNode adapterNode;
		public const string URL = "ui://bioigd0sqqb02";
        
        public TransitionNode()
        {
        }
    
        public static TransitionNode CreateInstance()
        {
            return ((TransitionNode)(UIPackage.CreateObject("TransitionUI", "TransitionNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			// The cast needs TransitionAdapterNode to be registered for its URL before this node
			// is created.
			this.adapterNode = ((TransitionUI.TransitionAdapterNode)(this.GetChildAt(1)));
		}
    }
}
