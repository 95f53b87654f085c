/*
 * Tracks one mission's progress. It is built from its config or restored from saved data, reset
 * for a food by start, advanced by statCount and closed by claimReward. Status moves from
 * Uncomplete to Complete to Claim. toDictionary writes the saved fields back into a reused
 * dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionData
{
	public int id;
	public int status;
	public int count;
	public int currentCount;
	public Dictionary<string, object> cacheData;

	public MissionData ()
	{
		cacheData = new Dictionary<string, object> ();
	}

	public MissionConfig config { get; private set; }

	public void reloadDataByConfig (MissionConfig missionConfig)
	{
		config = missionConfig;
		id = config.id;
		status = MissionStatus.Uncomplete;
		count = 0;
		currentCount = 0;
		updateValue ();
	}

	public void reloadDataByData (Dictionary<int, MissionConfig> missionConfigs, Dictionary<string, object> paramaters)
	{
		id = DictionaryConvert.intValue (paramaters, "id", 0);
		// Throws KeyNotFoundException if the saved id has no matching config.
		config = missionConfigs [id];
		status = DictionaryConvert.intValue (paramaters, "status", 0);
		count = DictionaryConvert.intValue (paramaters, "count", 0);
		currentCount = DictionaryConvert.intValue (paramaters, "currentCount", 0);
		updateValue ();
	}

	private void updateValue ()
	{
	}

	public void start (int foodId)
	{
		currentCount = 0;
		// Example: foodId 1 and foodId 0 both pick count[0], and a foodId past the end of the
		// array picks the last entry.
		count = config.count [Mathf.Clamp (foodId - 1, 0, config.count.Length - 1)];
		status = MissionStatus.Uncomplete;
	}

	public bool statCount (int type, int c = 1)
	{
		if (this.config.type != type)
		{
			return false;
		}

		if (status != MissionStatus.Uncomplete)
		{
			return false;
		}

		this.currentCount += c;
		// Only the call that first reaches count returns true; later calls see Complete and return
		// false.
		if (this.currentCount >= count)
		{
			status = MissionStatus.Complete;
			return true;
		}

		return false;
	}

	public bool claimReward ()
	{
		if (status != MissionStatus.Complete)
		{
			return false;
		}
		
		status = MissionStatus.Claim;
		return true;
	}

	/// <summary>
	/// The same dictionary is reused on every call, so a dictionary returned earlier also shows the
	/// new values.
	/// </summary>
	public Dictionary<string, object> toDictionary ()
	{
		cacheData ["id"] = id;
		cacheData ["status"] = status;
		cacheData ["count"] = count;
		cacheData ["currentCount"] = currentCount;
		return cacheData;
	}
}
