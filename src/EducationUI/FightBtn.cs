/*
 * Wraps an EducationUI button, binding its first controller plus the background, icon and wave
 * text children at indices 0, 1 and 5.
 */
namespace EducationUI
{
	public class FightBtn : FairyGUI.GButton
	{
		public FairyGUI.Controller status;
		public FairyGUI.GImage bg;
		public FairyGUI.GImage iconNode;
		public FairyGUI.GTextField waveLabel;
		public const string URL = "ui://i5c3g3lsp98ttadixv";
		
		public static FightBtn CreateInstance()
		{
			return (FightBtn)FairyGUI.UIPackage.CreateObject("EducationUI", "FightBtn");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.bg = (FairyGUI.GImage)this.GetChildAt(0);
			this.iconNode = (FairyGUI.GImage)this.GetChildAt(1);
			// Children 2 to 4 are left unbound, so waveLabel depends on the text field staying at
			// index 5.
			this.waveLabel = (FairyGUI.GTextField)this.GetChildAt(5);
		}
	}
}
