/*
 * Wraps an EducationUI label with a status controller and two text fields, normalLabel at child 0
 * and critLabel at child 1, bound after the base construction builds them.
 */
namespace EducationUI
{
	public class DPSTitleNode : FairyGUI.GLabel
	{
		public FairyGUI.Controller status;
		public FairyGUI.GTextField normalLabel;
		public FairyGUI.GTextField critLabel;
		public const string URL = "ui://i5c3g3lsv47dtadj1v";
		
		public static DPSTitleNode CreateInstance()
		{
			return (DPSTitleNode)FairyGUI.UIPackage.CreateObject("EducationUI", "DPSTitleNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.normalLabel = (FairyGUI.GTextField)this.GetChildAt(0);
			this.critLabel = (FairyGUI.GTextField)this.GetChildAt(1);
		}
	}
}
