/*
 * Binds only the first transition of a TransitionUI component and leaves its children unbound, so
 * callers play the animation through ani.
 */
namespace TransitionUI
{
    using FairyGUI;
    
    
    public class TransitionAdapterNode : GComponent
    {
        public FairyGUI.Transition ani;
		public const string URL = "ui://bioigd0snyer0";
        
        public TransitionAdapterNode()
        {
        }
    
        public static TransitionAdapterNode CreateInstance()
        {
            return ((TransitionAdapterNode)(UIPackage.CreateObject("TransitionUI", "TransitionAdapterNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			// Index 0 is the first transition defined for this component in the package.
			this.ani = this.GetTransitionAt(0);
		}
    }
}
