/*
 * Wraps an EducationUI label and binds only its first controller, status. CreateInstance returns
 * the created object cast to this class.
 */
namespace EducationUI
{
	public class DPSNode : FairyGUI.GLabel
	{
		public FairyGUI.Controller status;
		public const string URL = "ui://i5c3g3lsm0uwtadiz2";
		
		public static DPSNode CreateInstance()
		{
			return (DPSNode)FairyGUI.UIPackage.CreateObject("EducationUI", "DPSNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
		}
	}
}
