/*
 * Binds the settings panel's state controller and its children at indices 1 to 9, with child 0
 * left unbound. Most of these children are typed as the SettingUI button and node classes, so
 * their own inner fields are reachable from here. The nested casts need SettingUIBinder.BindAll to
 * have run before the panel is created.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class SettingNode : GComponent
    {
        public FairyGUI.Controller status;
		public GImage bg;
		public GTextField languageLabel;
		public LanguageComboBoxNode languageBtn;
		public MusicComboBoxButton musicBtn;
		public SoundComboBoxButton soundBtn;
		public RestoreButton restireBtn;
		public RestoreButton cancelSubscriptionBtn;
		public SupportButton supportBtn;
		public UserNameNode userNameNode;
		public const string URL = "ui://oo5yv8k9l1yb0";
        
        public SettingNode()
        {
        }
    
        public static SettingNode CreateInstance()
        {
            return ((SettingNode)(UIPackage.CreateObject("SettingUI", "SettingNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			// Controllers are indexed separately from children, so controller 0 and child 0 are
			// unrelated.
			this.status = this.GetControllerAt(0);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(1)));
			this.languageLabel = ((FairyGUI.GTextField)(this.GetChildAt(2)));
			this.languageBtn = ((SettingUI.LanguageComboBoxNode)(this.GetChildAt(3)));
			this.musicBtn = ((SettingUI.MusicComboBoxButton)(this.GetChildAt(4)));
			this.soundBtn = ((SettingUI.SoundComboBoxButton)(this.GetChildAt(5)));
			this.restireBtn = ((SettingUI.RestoreButton)(this.GetChildAt(6)));
			// This reuses the RestoreButton class for a second button, so this field also exposes
			// only its bg image.
			this.cancelSubscriptionBtn = ((SettingUI.RestoreButton)(this.GetChildAt(7)));
			this.supportBtn = ((SettingUI.SupportButton)(this.GetChildAt(8)));
			this.userNameNode = ((SettingUI.UserNameNode)(this.GetChildAt(9)));
		}
    }
}
