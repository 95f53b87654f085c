/*
 * Wraps an EducationUI component with a status controller, two images at children 0 and 1, and a
 * TabBarNode progress bar at child 2 bound as bar.
 */
namespace EducationUI
{
	public class TapNode : FairyGUI.GComponent
	{
		public FairyGUI.Controller status;
		public FairyGUI.GImage effectBg;
		public FairyGUI.GImage bg;
		public TabBarNode bar;
		public const string URL = "ui://i5c3g3lstb77tadj0j";
		
		public static TapNode CreateInstance()
		{
			return (TapNode)FairyGUI.UIPackage.CreateObject("EducationUI", "TapNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.effectBg = (FairyGUI.GImage)this.GetChildAt(0);
			this.bg = (FairyGUI.GImage)this.GetChildAt(1);
			this.bar = (TabBarNode)this.GetChildAt(2);
		}
	}
}
