/*
 * Binds a stage switch component: a nested component at child 0, a title text at child 1 and the
 * component's first transition, all set up after the package XML builds it.
 */
namespace StageSwitchUI
{
    using FairyGUI;
    
    
    public class StageSwitchAdapterNode : GComponent
    {
        public GComponent bg;
		public GTextField titleLabel;
		public FairyGUI.Transition showAni;
		public const string URL = "ui://70avzopagx78b";
        
        public StageSwitchAdapterNode()
        {
        }
    
        public static StageSwitchAdapterNode CreateInstance()
        {
            return ((StageSwitchAdapterNode)(UIPackage.CreateObject("StageSwitchUI", "StageSwitchAdapterNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GComponent)(this.GetChildAt(0)));
			this.titleLabel = ((FairyGUI.GTextField)(this.GetChildAt(1)));
			// Transitions have their own index list, separate from children and controllers.
			this.showAni = this.GetTransitionAt(0);
		}
    }
}
