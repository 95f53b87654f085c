namespace TestUI
{
	using FairyGUI;


	public partial class TestNode : GComponent
	{
		public GGraph bg;
		public GButton closeButton;
		public GButton gourmetBtn;
		public GButton freeGemGiftBtn;
		public GButton speedupBtn;
		public GButton guideBtn;
		public const string URL = "ui://szy81fhdqqb0g";

		public TestNode()
		{
		}

		public static TestNode CreateInstance()
		{
			return ((TestNode)(UIPackage.CreateObject("TestUI", "TestNode")));
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.bg = ((FairyGUI.GGraph)(this.GetChildAt(0)));
			this.closeButton = ((FairyGUI.GButton)(this.GetChildAt(1)));
			this.gourmetBtn = ((FairyGUI.GButton)(this.GetChildAt(2)));
			this.freeGemGiftBtn = ((FairyGUI.GButton)(this.GetChildAt(3)));
			this.speedupBtn = ((FairyGUI.GButton)(this.GetChildAt(4)));
			this.guideBtn = ((FairyGUI.GButton)(this.GetChildAt(5)));
		}
	}
}
