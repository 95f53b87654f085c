/*
 * Wraps a FairyGUI combo box from the SettingUI package: CreateInstance builds it, and
 * ConstructFromXML fills the two image fields once the base build is done.
 */
namespace SettingUI
{
	using FairyGUI;


	/// <summary>
	/// The language drop-down; its items and values are filled by SettingWindow.
	/// </summary>
	public class LanguageComboBoxNode : GComboBox
	{
		public GImage bg;
		public GImage arrowIcon;
		public const string URL = "ui://oo5yv8k9cabz6";

		public LanguageComboBoxNode()
		{
		}

		public static LanguageComboBoxNode CreateInstance()
		{
			return ((LanguageComboBoxNode)(UIPackage.CreateObject("SettingUI", "LanguageComboBoxNode")));
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Children are taken by position, so slots 0 and 1 must stay images or these casts
			// throw.
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			this.arrowIcon = ((FairyGUI.GImage)(this.GetChildAt(1)));
		}
	}
}
