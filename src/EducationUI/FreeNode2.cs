/*
 * Wraps a plain EducationUI component, not a label, and binds its first transition as ani after
 * the base construction has run.
 */
namespace EducationUI
{
	public class FreeNode2 : FairyGUI.GComponent
	{
		public FairyGUI.Transition ani;
		public const string URL = "ui://i5c3g3lsnpjctadizh";
		
		public static FreeNode2 CreateInstance()
		{
			return (FreeNode2)FairyGUI.UIPackage.CreateObject("EducationUI", "FreeNode2");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.ani = this.GetTransitionAt(0);
		}
	}
}
