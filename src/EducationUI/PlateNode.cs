/*
 * Wraps an EducationUI label with two controllers, status at controller index 0 and colorStatus at
 * 1, and an add button at child index 1. Child 0 stays unbound.
 */
namespace EducationUI
{
	public class PlateNode : FairyGUI.GLabel
	{
		public FairyGUI.Controller status;
		public FairyGUI.Controller colorStatus;
		public FairyGUI.GButton addBtn;
		public const string URL = "ui://i5c3g3lspekttadiuc";
		
		public static PlateNode CreateInstance()
		{
			return (PlateNode)FairyGUI.UIPackage.CreateObject("EducationUI", "PlateNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.colorStatus = this.GetControllerAt(1);
			this.addBtn = (FairyGUI.GButton)this.GetChildAt(1);
		}
	}
}
