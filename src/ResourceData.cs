using System;
using System.Collections.Generic;

/// <summary>
/// One resource (gold of a gold key, the gold total in id 0, gems in id 2). Data is the saved
/// dictionary {"id", "count"}; ReloadCount keeps it up to date.
/// </summary>
public class ResourceData : IReloadData
{
	public int Id { get; private set; }
	public double count { get; private set; }
	public Dictionary<string, object> Data { get; private set; }

	public double Count
	{
		get { return count; }
	}

	/// <summary>
	/// The dictionary is copied, so that changes are not written into the config's initData. A null
	/// dictionary (revertInit with no initData entry) leaves the id and starts the count at 0.
	/// </summary>
	public void ReloadData(Dictionary<string, object> data)
	{
		if (data == null)
		{
			data = new Dictionary<string, object>();
			data["id"] = this.Id;
		}
		this.Data = new Dictionary<string, object>(data);
		this.Id = DictionaryConvert.intValue(this.Data, "id");
		ReloadCount(DictionaryConvert.doubleValue(this.Data, "count"));
	}

	public void ReloadCount(double value)
	{
		this.count = value;
		this.Data["count"] = value;
	}

	public bool CheckEnough(double cost)
	{
		return this.count >= cost;
	}

	public double GetLackCount(double cost)
	{
		return Math.Max(cost - this.count, 0);
	}
}
