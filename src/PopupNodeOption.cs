/// <summary>
/// Popups that PopupManager queues until they can be shown.
/// </summary>
public enum PopupNodeOption
{
	OfflineRewardNode,
	EventUnlockNode,
	Interstitial,
	InterstitialTurntable,
	BuyShopNode,
	RateShow,
}
