/*
 * Wraps an EducationUI button with a countColorStatus controller, a background image at child 0, a
 * group at child 3 and a text field at child 4.
 */
namespace EducationUI
{
	public class UnlockGemButton : FairyGUI.GButton
	{
		public FairyGUI.Controller countColorStatus;
		public FairyGUI.GImage bg;
		public FairyGUI.GGroup countGroup;
		public FairyGUI.GTextField titleLabel;

        public const string URL = "ui://i5c3g3ls7bsrtadj2a";
		
		public static UnlockGemButton CreateInstance()
		{
			return (UnlockGemButton)FairyGUI.UIPackage.CreateObject("EducationUI", "UnlockGemButton");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.countColorStatus = this.GetControllerAt(0);
			this.bg = (FairyGUI.GImage)this.GetChildAt(0);
			// Children 1 and 2 are skipped, so countGroup and titleLabel depend on indices 3 and 4
			// staying fixed.
			this.countGroup = (FairyGUI.GGroup)this.GetChildAt(3);
			this.titleLabel = (FairyGUI.GTextField)this.GetChildAt(4);
		}
	}
}
