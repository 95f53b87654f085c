/*
 * A button subclass that adds one typed field, the background image at child 0, which is set once
 * the base class has built the button from package XML.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class SupportButton : GButton
    {
        public GImage bg;
		public const string URL = "ui://oo5yv8k9cabzc";
        
        public SupportButton()
        {
        }
    
        public static SupportButton CreateInstance()
        {
            return ((SupportButton)(UIPackage.CreateObject("SettingUI", "SupportButton")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
		}
    }
}
