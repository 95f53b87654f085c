using FairyGUI;
using FairyGUI.Utils;

namespace CollectUI
{
	/*This is an automated generated class by FairyGUI. Please do not modify it.*/

	public partial class CollectAwardsCellNode : GComponent
	{
		public Controller status;
		public GImage bg;
		public CollectAwardsCellNode1 cellNode1;
		public CollectAwardsCellNode2 cellNode2;
		public GLoader iconNode;
		public GTextField countLabel;
		public GButton claimBtn;

		public const string URL = "ui://ahxreagfdsuq9";

		public static CollectAwardsCellNode CreateInstance()
		{
			return (CollectAwardsCellNode)UIPackage.CreateObject("CollectUI", "CollectAwardsCellNode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			bg = (GImage)GetChildAt(0);
			cellNode1 = (CollectAwardsCellNode1)GetChildAt(1);
			cellNode2 = (CollectAwardsCellNode2)GetChildAt(2);
			iconNode = (GLoader)GetChildAt(3);
			countLabel = (GTextField)GetChildAt(4);
			claimBtn = (GButton)GetChildAt(5);
		}
	}
}
