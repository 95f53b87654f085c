/*
 * Wraps an EducationUI label whose child 0 is a NoticeInfoNode and whose first transition is bound
 * as playAni. The cast succeeds only if that child was created as a NoticeInfoNode.
 */
namespace EducationUI
{
	public class NoticeInformationNode : FairyGUI.GLabel
	{
		public NoticeInfoNode infoNode;
		public FairyGUI.Transition playAni;
		public const string URL = "ui://i5c3g3lstj1utadivz";
		
		public static NoticeInformationNode CreateInstance()
		{
			return (NoticeInformationNode)FairyGUI.UIPackage.CreateObject("EducationUI", "NoticeInformationNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.infoNode = (NoticeInfoNode)this.GetChildAt(0);
			this.playAni = this.GetTransitionAt(0);
		}
	}
}
