/*
 * Binds the popup of a SettingUI combo box and exposes only its list, which sits at child index 1;
 * child 0 is left unbound.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class LanguageComboBoxNodePopup : GComponent
    {
        public GList list;
		public const string URL = "ui://oo5yv8k9cabz5";
        
        public LanguageComboBoxNodePopup()
        {
        }
    
        public static LanguageComboBoxNodePopup CreateInstance()
        {
            return ((LanguageComboBoxNodePopup)(UIPackage.CreateObject("SettingUI", "LanguageComboBoxNodePopup")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			// If the package places a different child type at this index, the cast throws when the
			// popup is built.
			this.list = ((FairyGUI.GList)(this.GetChildAt(1)));
		}
    }
}
