namespace ShopProductUI
{
	using FairyGUI;


	public partial class ShopProductCellNode : GComponent
	{
		public FairyGUI.Controller status;
		public GImage bg;
		public ShopProductGemNode gemNode;
		public GTextField titleLabel;
		public GTextField priceLabel;
		public GTextField bonusLabel;
		public GImage hotIcon;
		public const string URL = "ui://ga8a8pe0h2766";

		public ShopProductCellNode()
		{
		}

		public static ShopProductCellNode CreateInstance()
		{
			return ((ShopProductCellNode)(UIPackage.CreateObject("ShopProductUI", "ShopProductCellNode")));
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			this.status = this.GetControllerAt(0);
			this.bg = ((FairyGUI.GImage)(this.GetChildAt(0)));
			this.gemNode = ((ShopProductUI.ShopProductGemNode)(this.GetChildAt(1)));
			this.titleLabel = ((FairyGUI.GTextField)(this.GetChildAt(2)));
			this.priceLabel = ((FairyGUI.GTextField)(this.GetChildAt(3)));
			this.bonusLabel = ((FairyGUI.GTextField)(this.GetChildAt(4)));
			this.hotIcon = ((FairyGUI.GImage)(this.GetChildAt(5)));
		}
	}
}
