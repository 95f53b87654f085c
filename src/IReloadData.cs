using System.Collections.Generic;

/// <summary>
/// A data object rebuilt from its saved dictionary.
/// </summary>
public interface IReloadData
{
	void ReloadData(Dictionary<string, object> data);
}
