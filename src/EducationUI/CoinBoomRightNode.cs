/*
 * Wraps an EducationUI label with a coin button at child 0 and ten transitions bound in order,
 * with rightAni1 through rightAni10 reading transition indices 0 through 9.
 */
namespace EducationUI
{
	public class CoinBoomRightNode : FairyGUI.GLabel
	{
		public FairyGUI.GButton coinNode;
		public FairyGUI.Transition rightAni1;
		public FairyGUI.Transition rightAni2;
		public FairyGUI.Transition rightAni3;
		public FairyGUI.Transition rightAni4;
		public FairyGUI.Transition rightAni5;
		public FairyGUI.Transition rightAni6;
		public FairyGUI.Transition rightAni7;
		public FairyGUI.Transition rightAni8;
		public FairyGUI.Transition rightAni9;
		public FairyGUI.Transition rightAni10;
		public const string URL = "ui://i5c3g3lsrjsstadizy";
		
		public static CoinBoomRightNode CreateInstance()
		{
			return (CoinBoomRightNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CoinBoomRightNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children and transitions are counted in separate lists, which is why the button and
			// rightAni1 both use index 0.
			this.coinNode = (FairyGUI.GButton)this.GetChildAt(0);
			// Each field is its index plus one; for example, rightAni7 reads index 6. Reordering
			// transitions in the package silently changes which animation each field plays.
			this.rightAni1 = this.GetTransitionAt(0);
			this.rightAni2 = this.GetTransitionAt(1);
			this.rightAni3 = this.GetTransitionAt(2);
			this.rightAni4 = this.GetTransitionAt(3);
			this.rightAni5 = this.GetTransitionAt(4);
			this.rightAni6 = this.GetTransitionAt(5);
			this.rightAni7 = this.GetTransitionAt(6);
			this.rightAni8 = this.GetTransitionAt(7);
			this.rightAni9 = this.GetTransitionAt(8);
			this.rightAni10 = this.GetTransitionAt(9);
		}
	}
}
