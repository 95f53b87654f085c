/*
 * A top-level stage switch component that binds the StageSwitchAdapterNode at child 1 and its own
 * first transition; child 0 is left unbound.
 */
namespace StageSwitchUI
{
    using FairyGUI;
    
    
    public class StageSwitchMainNode : GComponent
    {
        public StageSwitchAdapterNode adapterNode;
		public FairyGUI.Transition showAni;
		public const string URL = "ui://70avzopaqqb0h";
        
        public StageSwitchMainNode()
        {
        }
    
        public static StageSwitchMainNode CreateInstance()
        {
            return ((StageSwitchMainNode)(UIPackage.CreateObject("StageSwitchUI", "StageSwitchMainNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.adapterNode = ((StageSwitchUI.StageSwitchAdapterNode)(this.GetChildAt(1)));
			// This transition belongs to the main node and is distinct from adapterNode.showAni,
			// so each one is played separately.
			this.showAni = this.GetTransitionAt(0);
		}
    }
}
