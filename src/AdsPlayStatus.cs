/// <summary>
/// Play state of an ad model. The SDK result callbacks count only while it is Show.
/// </summary>
public enum AdsPlayStatus
{
	None,
	Show,
	Rewarded,
	Rejected,
	ClosedEarly,
}
