/*
 * Extends FairyGUI's button with typed fields for two background images, an icon image, a title
 * text and the group holding the title. All of them are read by child index as the button is built
 * from package XML.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class MusicComboBoxButton : GButton
    {
        public GImage bg;
		public GImage bg1;
		public GImage getIcon;
		public GTextField titleLabel;
		public GGroup titleGroup;
		public const string URL = "ui://oo5yv8k9cabz9";
        
        public MusicComboBoxButton()
        {
        }
    
        public static MusicComboBoxButton CreateInstance()
        {
            return ((MusicComboBoxButton)(UIPackage.CreateObject("SettingUI", "MusicComboBoxButton")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			this.bg1 = ((FairyGUI.GImage)(this.GetChildAt(1)));
			this.getIcon = ((FairyGUI.GImage)(this.GetChildAt(2)));
			this.titleLabel = ((FairyGUI.GTextField)(this.GetChildAt(3)));
			// Index 4 is skipped, so the group sits at 5; inserting or reordering children in the
			// package shifts these indices.
			this.titleGroup = ((FairyGUI.GGroup)(this.GetChildAt(5)));
		}
    }
}
