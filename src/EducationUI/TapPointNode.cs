/*
 * Wraps an EducationUI component and binds child index 1 as countLabel. Child 0 is left unbound.
 */
namespace EducationUI
{
	public class TapPointNode : FairyGUI.GComponent
	{
		public FairyGUI.GTextField countLabel;
		public const string URL = "ui://i5c3g3lsokj5tadj2j";
		
		public static TapPointNode CreateInstance()
		{
			return (TapPointNode)FairyGUI.UIPackage.CreateObject("EducationUI", "TapPointNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.countLabel = (FairyGUI.GTextField)this.GetChildAt(1);
		}
	}
}
