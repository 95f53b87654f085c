/*
 * Wraps an EducationUI component and binds three labels, lastStageNode, currentStageNode and
 * nextStageNode, at the even child indices 0, 2 and 4.
 */
namespace EducationUI
{
    public class StageInfoNode : FairyGUI.GComponent
	{
		public FairyGUI.GLabel lastStageNode;
		public FairyGUI.GLabel currentStageNode;
		public FairyGUI.GLabel nextStageNode;
		public const string URL = "ui://i5c3g3lsqrl1tadizc";
		
		public static StageInfoNode CreateInstance()
		{
			return (StageInfoNode)FairyGUI.UIPackage.CreateObject("EducationUI", "StageInfoNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.lastStageNode = (FairyGUI.GLabel)this.GetChildAt(0);
			// Odd indices 1 and 3 are not bound. Inserting a child before index 4 would move these
			// lookups onto the wrong children.
			this.currentStageNode = (FairyGUI.GLabel)this.GetChildAt(2);
			this.nextStageNode = (FairyGUI.GLabel)this.GetChildAt(4);
		}
	}
}
