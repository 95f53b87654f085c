/*
 * Wraps an EducationUI label, binding an addStatus controller, a background image, an add button,
 * a count text field and a graph named iconNode by display index.
 */
namespace EducationUI
{
	public class ResourceNode : FairyGUI.GLabel
	{
		public FairyGUI.Controller addStatus;
		public FairyGUI.GImage bg;
		public FairyGUI.GButton addBtn;
		public FairyGUI.GTextField countLabel;
		public FairyGUI.GGraph iconNode;
		public const string URL = "ui://i5c3g3lsp98ttadixz";
		
		public static ResourceNode CreateInstance()
		{
			return (ResourceNode)FairyGUI.UIPackage.CreateObject("EducationUI", "ResourceNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.addStatus = this.GetControllerAt(0);
			this.bg = (FairyGUI.GImage)this.GetChildAt(0);
			// Child 1 is skipped, so the button, the count label and the graph read indices 2, 3
			// and 4.
			this.addBtn = (FairyGUI.GButton)this.GetChildAt(2);
			this.countLabel = (FairyGUI.GTextField)this.GetChildAt(3);
			this.iconNode = (FairyGUI.GGraph)this.GetChildAt(4);
		}
	}
}
