/*
 * A button subclass that only adds a typed reference to its background image at child 0;
 * SettingNode uses it for two separate buttons.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class RestoreButton : GButton
    {
        public GImage bg;
		public const string URL = "ui://oo5yv8k9cabzb";
        
        public RestoreButton()
        {
        }
    
        public static RestoreButton CreateInstance()
        {
            return ((RestoreButton)(UIPackage.CreateObject("SettingUI", "RestoreButton")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
		}
    }
}
