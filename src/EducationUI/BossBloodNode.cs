/*
 * Wraps an EducationUI label whose child 0 is a DPSTitleNode and whose first transition is bound
 * as ani. CreateInstance returns the created object cast to this class.
 */
namespace EducationUI
{
	public class BossBloodNode : FairyGUI.GLabel
	{
		public DPSTitleNode dpsNode;
		public FairyGUI.Transition ani;
		public const string URL = "ui://i5c3g3lsc1i2tadizo";
		
		public static BossBloodNode CreateInstance()
		{
			return (BossBloodNode)FairyGUI.UIPackage.CreateObject("EducationUI", "BossBloodNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.dpsNode = (DPSTitleNode)this.GetChildAt(0);
			this.ani = this.GetTransitionAt(0);
		}
	}
}
