/*
 * Wraps an EducationUI label with two transitions, leftAni at index 0 and rightAni at index 1, and
 * no bound children.
 */
namespace EducationUI
{
	public class TapDpsAniNode : FairyGUI.GLabel
	{
		public FairyGUI.Transition leftAni;
		public FairyGUI.Transition rightAni;
		public const string URL = "ui://i5c3g3lshszgtadizx";
		
		public static TapDpsAniNode CreateInstance()
		{
			return (TapDpsAniNode)FairyGUI.UIPackage.CreateObject("EducationUI", "TapDpsAniNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.leftAni = this.GetTransitionAt(0);
			this.rightAni = this.GetTransitionAt(1);
		}
	}
}
