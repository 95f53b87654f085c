/*
 * A button-based node that holds an editable text input plus a background image and a display
 * text. They are bound by child index after construction, and child 1 is skipped.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class UserNameNode : GButton
    {
        public GImage bg;
		public GTextInput userNameLabel;
		public GTextField tipsLabel;
		public const string URL = "ui://oo5yv8k9flbxf";
        
        public UserNameNode()
        {
        }
    
        public static UserNameNode CreateInstance()
        {
            return ((UserNameNode)(UIPackage.CreateObject("SettingUI", "UserNameNode")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			// GTextInput is the editable text type, while the field on the next line is
			// display-only text.
			this.userNameLabel = ((FairyGUI.GTextInput)(this.GetChildAt(2)));
			this.tipsLabel = ((FairyGUI.GTextField)(this.GetChildAt(3)));
		}
    }
}
