/// <summary>
/// Resource ids of ResourceDataHandler. Gems are id 2.
/// </summary>
public enum ResourceId
{
	GEM = 2,
}
