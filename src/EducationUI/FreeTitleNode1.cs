/*
 * Wraps an EducationUI component and binds child index 1 as its title text field. Child 0 is not
 * bound to any field.
 */
namespace EducationUI
{
	public class FreeTitleNode1 : FairyGUI.GComponent
	{
		public FairyGUI.GTextField title;
		public const string URL = "ui://i5c3g3lsz3svtadj1u";
		
		public static FreeTitleNode1 CreateInstance()
		{
			return (FreeTitleNode1)FairyGUI.UIPackage.CreateObject("EducationUI", "FreeTitleNode1");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.title = (FairyGUI.GTextField)this.GetChildAt(1);
		}
	}
}
