/*
 * Wraps an EducationUI component pairing an icon image at child 0 with a text field at child 1.
 * CreateInstance creates it by package and item name.
 */
namespace EducationUI
{
	public class GoldeInfoNode : FairyGUI.GComponent
	{
		public FairyGUI.GImage goldIcon;
		public FairyGUI.GTextField goldLabel;
		public const string URL = "ui://i5c3g3lsqrl1tadizd";
		
		public static GoldeInfoNode CreateInstance()
		{
			return (GoldeInfoNode)FairyGUI.UIPackage.CreateObject("EducationUI", "GoldeInfoNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.goldIcon = (FairyGUI.GImage)this.GetChildAt(0);
			this.goldLabel = (FairyGUI.GTextField)this.GetChildAt(1);
		}
	}
}
