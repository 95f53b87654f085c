/*
 * A top-level settings component whose single bound child, at index 0, is the SettingAdapterNode;
 * the panel itself is reached through adapterNode.mainNode.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class SettingMainNode : GComponent
    {
        public SettingAdapterNode adapterNode;
		public const string URL = "ui://oo5yv8k9qqb0r";
        
        public SettingMainNode()
        {
        }
    
        public static SettingMainNode CreateInstance()
        {
            return ((SettingMainNode)(UIPackage.CreateObject("SettingUI", "SettingMainNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			// This cast fails unless SettingAdapterNode was registered before creation.
			this.adapterNode = ((SettingUI.SettingAdapterNode)(this.GetChildAt(0)));
		}
    }
}
