/// <summary>
/// Load state of an ad model: nothing loaded, a request running, an ad ready to show.
/// </summary>
public enum AdsStatus
{
	Init,
	Request,
	Success,
}
