using System.Collections.Generic;

/// <summary>
/// Saved state of one plate. id is 1-based, status is a PlateStatus value and foodInstanceId is the
/// instance id of the food on it (0 when empty). toDictionary fills and returns the same dictionary
/// each time, so the handler's saved list sees later changes.
/// </summary>
public class PlateData : IReloadData
{
	public int id;
	public int status;
	public int foodInstanceId;
	private Dictionary<string, object> cacheData;

	public PlateData()
	{
		this.cacheData = new Dictionary<string, object>();
	}

	public PlateData(int id, int status, int foodInstanceId)
	{
		this.id = id;
		this.status = status;
		this.foodInstanceId = foodInstanceId;

		this.cacheData = new Dictionary<string, object>();
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		this.id = DictionaryConvert.intValue(data, "id");
		this.status = DictionaryConvert.intValue(data, "status");
		this.foodInstanceId = DictionaryConvert.intValue(data, "foodInstanceId");
	}

	public Dictionary<string, object> toDictionary()
	{
		this.cacheData["id"] = this.id;
		this.cacheData["status"] = this.status;
		this.cacheData["foodInstanceId"] = this.foodInstanceId;

		return this.cacheData;
	}
}
