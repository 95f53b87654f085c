/*
 * Wraps an EducationUI label whose child 0 is a DPSNode and whose transition 0 is bound as ani.
 * CreateInstance creates it by package and item name.
 */
namespace EducationUI
{
	public class DPSAniNode : FairyGUI.GLabel
	{
		public DPSNode dpsNode;
		public FairyGUI.Transition ani;
		public const string URL = "ui://i5c3g3lsc1i2tadizn";
		
		public static DPSAniNode CreateInstance()
		{
			return (DPSAniNode)FairyGUI.UIPackage.CreateObject("EducationUI", "DPSAniNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.dpsNode = (DPSNode)this.GetChildAt(0);
			this.ani = this.GetTransitionAt(0);
		}
	}
}
