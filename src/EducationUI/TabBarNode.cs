/*
 * Wraps an EducationUI progress bar, binding controllers 0 and 1 as status and flowerpot, and the
 * image at child index 4 as autoTapIcon.
 */
namespace EducationUI
{
	public class TabBarNode : FairyGUI.GProgressBar
	{
		public FairyGUI.Controller status;
		public FairyGUI.Controller flowerpot;
		public FairyGUI.GImage autoTapIcon;
		public const string URL = "ui://i5c3g3lsms4htadiyw";
		
		public static TabBarNode CreateInstance()
		{
			return (TabBarNode)FairyGUI.UIPackage.CreateObject("EducationUI", "TabBarNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.status = this.GetControllerAt(0);
			this.flowerpot = this.GetControllerAt(1);
			// Children 0 to 3 are not bound, so this lookup relies on the image staying fifth in
			// display order.
			this.autoTapIcon = (FairyGUI.GImage)this.GetChildAt(4);
		}
	}
}
