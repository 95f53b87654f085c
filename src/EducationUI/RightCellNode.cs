/*
 * Wraps an EducationUI component with a status controller, a loader at child 0 and a title text
 * field at child 1. CreateInstance creates it by package and item name.
 */
namespace EducationUI
{
	public class RightCellNode : FairyGUI.GComponent
	{
		public FairyGUI.Controller status;
		public FairyGUI.GLoader iconNode;
		public FairyGUI.GTextField titleLabel;
		public const string URL = "ui://i5c3g3lsk2jxtadj0o";
		
		public static RightCellNode CreateInstance()
		{
			return (RightCellNode)FairyGUI.UIPackage.CreateObject("EducationUI", "RightCellNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.iconNode = (FairyGUI.GLoader)this.GetChildAt(0);
			this.titleLabel = (FairyGUI.GTextField)this.GetChildAt(1);
		}
	}
}
