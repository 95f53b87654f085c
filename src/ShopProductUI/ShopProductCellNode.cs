namespace ShopProductUI
{
	using FairyGUI;


	/// <summary>
	/// One gem pack of the shop: the gems it gives, its title and price, its bonus and "hot" mark.
	/// Config is the product shown, used by the window to buy it.
	/// </summary>
	public partial class ShopProductCellNode : GComponent
	{
		public ShopProductConfig Config { get; private set; }

		public void ReloadData(ShopProductConfig config)
		{
			Config = config;
			ObjectKeyCount reward = config.RewardKeyCount;
			gemNode.countLabel.text = reward != null ? ObjectConvert.toMPString(reward.Count) : string.Empty;
			titleLabel.text = Common.LocalizedStringForKey(config.Title);
			priceLabel.text = "$" + config.Price.ToString("0.00");
			bonusLabel.text = config.Bonus > 0f ? "+" + UnityEngine.Mathf.RoundToInt(config.Bonus * 100f) + "%" : string.Empty;
			hotIcon.visible = config.IsHot;
			status.selectedPage = config.IsHot ? "hot" : "normal";
		}
	}
}
