/*
 * Uses the same layout binding as MusicComboBoxButton, but for its own package item: two
 * background images, an icon image, a title text and the title's group. All of them are read by
 * child index when the button is built from package XML.
 */
namespace SettingUI
{
    using FairyGUI;
    
    
    public class SoundComboBoxButton : GButton
    {
        public GImage bg;
		public GImage bg1;
		public GImage getIcon;
		public GTextField titleLabel;
		public GGroup titleGroup;
		public const string URL = "ui://oo5yv8k9cabza";
        
        public SoundComboBoxButton()
        {
        }
    
        public static SoundComboBoxButton CreateInstance()
        {
            return ((SoundComboBoxButton)(UIPackage.CreateObject("SettingUI", "SoundComboBoxButton")));
        }
    
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			this.bg1 = ((FairyGUI.GImage)(this.GetChildAt(1)));
			this.getIcon = ((FairyGUI.GImage)(this.GetChildAt(2)));
			this.titleLabel = ((FairyGUI.GTextField)(this.GetChildAt(3)));
			// Child 4 is not bound, so the group sits at index 5 and its position changes if the
			// package children are reordered.
			this.titleGroup = ((FairyGUI.GGroup)(this.GetChildAt(5)));
		}
    }
}
