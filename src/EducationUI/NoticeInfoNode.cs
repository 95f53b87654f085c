/*
 * Wraps an EducationUI label with a background image at child 0 and a text field at child 1, bound
 * once the base construction has built the children.
 */
namespace EducationUI
{
	public class NoticeInfoNode : FairyGUI.GLabel
	{
		public FairyGUI.GImage bg;
		public FairyGUI.GTextField titleLabel;
		public const string URL = "ui://i5c3g3lstj1utadiw0";
		
		public static NoticeInfoNode CreateInstance()
		{
			return (NoticeInfoNode)FairyGUI.UIPackage.CreateObject("EducationUI", "NoticeInfoNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.bg = (FairyGUI.GImage)this.GetChildAt(0);
			this.titleLabel = (FairyGUI.GTextField)this.GetChildAt(1);
		}
	}
}
