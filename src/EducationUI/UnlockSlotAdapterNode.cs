/*
 * Wraps an EducationUI component with a full-screen close button at child 0, an UnlockSlotNode at
 * child 1 and a second close button at child 2, each cast after the base construction builds them.
 */
namespace EducationUI
{
	public class UnlockSlotAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.GButton fullScreenCloseButton;
		public UnlockSlotNode mainNode;
		public FairyGUI.GButton closeButton;
		public const string URL = "ui://i5c3g3ls7bsrtadj25";
		
		public static UnlockSlotAdapterNode CreateInstance()
		{
			return (UnlockSlotAdapterNode)FairyGUI.UIPackage.CreateObject("EducationUI", "UnlockSlotAdapterNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.fullScreenCloseButton = (FairyGUI.GButton)this.GetChildAt(0);
			this.mainNode = (UnlockSlotNode)this.GetChildAt(1);
			this.closeButton = (FairyGUI.GButton)this.GetChildAt(2);
		}
	}
}
