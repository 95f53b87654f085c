/*
 * Wraps an EducationUI label holding a coin button at child 0 and ten transitions. The transitions
 * are bound in order, so leftAni1 through leftAni10 map to transition indices 0 through 9.
 */
namespace EducationUI
{
	public class CoinBoomLeftNode : FairyGUI.GLabel
	{
		public FairyGUI.GButton coinNode;
		public FairyGUI.Transition leftAni1;
		public FairyGUI.Transition leftAni2;
		public FairyGUI.Transition leftAni3;
		public FairyGUI.Transition leftAni4;
		public FairyGUI.Transition leftAni5;
		public FairyGUI.Transition leftAni6;
		public FairyGUI.Transition leftAni7;
		public FairyGUI.Transition leftAni8;
		public FairyGUI.Transition leftAni9;
		public FairyGUI.Transition leftAni10;
		public const string URL = "ui://i5c3g3lsrjsstadizz";
		
		public static CoinBoomLeftNode CreateInstance()
		{
			return (CoinBoomLeftNode)FairyGUI.UIPackage.CreateObject("EducationUI", "CoinBoomLeftNode");
		}
		
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// The button is the first display child. Transitions live in their own list, so their
			// indices start again at 0.
			this.coinNode = (FairyGUI.GButton)this.GetChildAt(0);
			// Each field number is its index plus one; for example, leftAni4 reads index 3. The
			// binding assumes at least ten transitions exist.
			this.leftAni1 = this.GetTransitionAt(0);
			this.leftAni2 = this.GetTransitionAt(1);
			this.leftAni3 = this.GetTransitionAt(2);
			this.leftAni4 = this.GetTransitionAt(3);
			this.leftAni5 = this.GetTransitionAt(4);
			this.leftAni6 = this.GetTransitionAt(5);
			this.leftAni7 = this.GetTransitionAt(6);
			this.leftAni8 = this.GetTransitionAt(7);
			this.leftAni9 = this.GetTransitionAt(8);
			this.leftAni10 = this.GetTransitionAt(9);
		}
	}
}
