/*
 * Wraps an EducationUI button and binds child index 2, after two unbound children, as its
 * FreeNode2 tips node.
 */
namespace EducationUI
{
	public class ChefBtn : FairyGUI.GButton
	{
		public FreeNode2 tipsNode;
		public const string URL = "ui://i5c3g3lstzintadj19";
		
		public static ChefBtn CreateInstance()
		{
			return (ChefBtn)FairyGUI.UIPackage.CreateObject("EducationUI", "ChefBtn");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.tipsNode = (FreeNode2)this.GetChildAt(2);
		}
	}
}
