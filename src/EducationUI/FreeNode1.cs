/*
 * Wraps an EducationUI label and binds its first transition as ani. CreateInstance creates it by
 * package and item name.
 */
namespace EducationUI
{
	public class FreeNode1 : FairyGUI.GLabel
	{
		public FairyGUI.Transition ani;
		public const string URL = "ui://i5c3g3lsqrl1tadizf";
		
		public static FreeNode1 CreateInstance()
		{
			return (FreeNode1)FairyGUI.UIPackage.CreateObject("EducationUI", "FreeNode1");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.ani = this.GetTransitionAt(0);
		}
	}
}
