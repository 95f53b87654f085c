/// <summary>
/// The same state machine as GourmetStatus, for the free gem gift.
/// </summary>
public enum FreeGemGiftStatus
{
	None,
	Check,
	Prepare,
	StayPrepare,
	Stay,
	Over,
}
