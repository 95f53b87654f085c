/*
 * Wraps an EducationUI component that binds seven children at indices 1 through 7, several of them
 * other EducationUI wrappers such as ChefBtn. Each cast needs its child to have been created as
 * the matching class.
 */
namespace EducationUI
{
	public class TableNode : FairyGUI.GComponent
	{
		public DamageInfoNode plantDamageInfoNode;
		public CuttingBoardNode cuttingBoardNode;
		public FairyGUI.GComponent trashBtn;
		public TapBtn tapBtn;
		public BuyBtn buyBtn;
		public ChefBtn chefBtn;
		public FairyGUI.GGraph guideNode;
		public const string URL = "ui://i5c3g3lspekttadiub";
		
		public static TableNode CreateInstance()
		{
			return (TableNode)FairyGUI.UIPackage.CreateObject("EducationUI", "TableNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.plantDamageInfoNode = (DamageInfoNode)this.GetChildAt(1);
			this.cuttingBoardNode = (CuttingBoardNode)this.GetChildAt(2);
			// trashBtn is typed only as a generic component, so button members need a further
			// cast. Child 0 is not bound.
			this.trashBtn = (FairyGUI.GComponent)this.GetChildAt(3);
			this.tapBtn = (TapBtn)this.GetChildAt(4);
			this.buyBtn = (BuyBtn)this.GetChildAt(5);
			this.chefBtn = (ChefBtn)this.GetChildAt(6);
			this.guideNode = (FairyGUI.GGraph)this.GetChildAt(7);
		}
	}
}
