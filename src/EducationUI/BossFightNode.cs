/*
 * Wraps a FairyGUI package component and, once it is built from its XML, keeps the first
 * transition in bossFightAni so callers can play it.
 */
namespace EducationUI
{
	public class BossFightNode : FairyGUI.GComponent
	{
		public FairyGUI.Transition bossFightAni;
		public const string URL = "ui://i5c3g3lsh2b1tadj07";
		
		public static BossFightNode CreateInstance()
		{
			return (BossFightNode)FairyGUI.UIPackage.CreateObject("EducationUI", "BossFightNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.bossFightAni = this.GetTransitionAt(0);
		}
	}
}
