/// <summary>
/// Coin burst animation phases.
/// </summary>
public enum CoinBoonAniStatus
{
	None,
	Drop,
	Stay,
	Collect,
}
