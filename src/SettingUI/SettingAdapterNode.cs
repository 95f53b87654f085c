/*
 * Binds the container around the settings panel, which holds two buttons and the nested
 * SettingNode. Each is taken from its child index once the package XML has built them.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class SettingAdapterNode : GComponent
    {
        public GButton fullScreenCloseButton;
		public SettingNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://oo5yv8k9h7o83";
        
        public SettingAdapterNode()
        {
        }
    
        public static SettingAdapterNode CreateInstance()
        {
            return ((SettingAdapterNode)(UIPackage.CreateObject("SettingUI", "SettingAdapterNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.fullScreenCloseButton = ((FairyGUI.GButton)(this.GetChildAt(0)));
			// This cast works only if SettingUIBinder.BindAll registered SettingNode before this
			// container was created, because the nested child is built at that moment.
			this.mainNode = ((SettingUI.SettingNode)(this.GetChildAt(1)));
			this.closeButton = ((FairyGUI.GButton)(this.GetChildAt(2)));
		}
    }
}
