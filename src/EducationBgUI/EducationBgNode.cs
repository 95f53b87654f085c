/*
 * Wraps an EducationBgUI component, binding its first controller, a loader and a background image
 * once the base construction has run.
 */
namespace EducationBgUI
{
	public class EducationBgNode : FairyGUI.GComponent
	{
		public FairyGUI.Controller areaStatus;
		public FairyGUI.GLoader bossNode;
		public FairyGUI.GImage bg;
		public const string URL = "ui://7h9qul18g3syb";
		
		public static EducationBgNode CreateInstance()
		{
			return (EducationBgNode)FairyGUI.UIPackage.CreateObject("EducationBgUI", "EducationBgNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Controllers and children are indexed separately, so areaStatus and bossNode both use
			// index 0 without clashing.
			this.areaStatus = this.GetControllerAt(0);
			this.bossNode = (FairyGUI.GLoader)this.GetChildAt(0);
			this.bg = (FairyGUI.GImage)this.GetChildAt(1);
		}
	}
}
