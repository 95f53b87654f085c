using System.Collections.Generic;

/// <summary>
/// One resource entry of resource.json ("config" is keyed by resource id: 0 the gold total, 1 gold,
/// 2 gems). Nothing reads its fields yet; the handler keeps one per configured id.
/// </summary>
public class ResourceConfig
{
	public Dictionary<string, object> Config { get; private set; }

	public void ReloadConfig(Dictionary<string, object> config)
	{
		Config = config;
	}
}
