/*
 * Binds a language row button's background image to its first child, by position. CreateInstance
 * builds the row from the SettingUI package item of that name.
 */
namespace SettingUI
{
	using FairyGUI;


	/// <summary>
	/// One row of the language drop-down list.
	/// </summary>
	public class LanguageComboBoxNodeItem : GButton
	{
		public GImage bg;
		public const string URL = "ui://oo5yv8k9cabz4";

		public LanguageComboBoxNodeItem()
		{
		}

		public static LanguageComboBoxNodeItem CreateInstance()
		{
			return ((LanguageComboBoxNodeItem)(UIPackage.CreateObject("SettingUI", "LanguageComboBoxNodeItem")));
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
		}
	}
}
