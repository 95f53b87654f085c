/*
 * Holds one newspaper's id and status, loaded from saved data or from its config. collectKey is
 * derived from the id, and toDictionary writes id and status into a reused dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewspaperData
{
	public int id;
	public int status;
	public string collectKey;

	public NewspaperData ()
	{
	}

	public NewspaperConfig config { get; private set; }

	public Dictionary<string, object> cacheData { get; private set; }

	public void reloadData (Dictionary<string, object> config, NewspaperConfigRoot configRoot)
	{
		id = DictionaryConvert.intValue (config, "id", 0);
		status = DictionaryConvert.intValue (config, "status", 0);
		// Saved ids start at 1 while Config is indexed from 0, so id 3 maps to Config[2]; an id of
		// 0 or a missing id throws.
		this.config = configRoot.Config [id - 1];
		cacheData = new Dictionary<string, object> ();
		updateValue ();
	}

	public void reloadDataByConfig (NewspaperConfig config)
	{
		this.config = config;
		this.id = this.config.Id;
		this.status = NewspaperStatus.Lock;
		cacheData = new Dictionary<string, object> ();
		updateValue ();
	}

	private void updateValue ()
	{
		// Example: id 7 gives "newspaper7".
		collectKey = "newspaper" + id;
	}
	
	public Dictionary<string, object> toDictionary ()
	{
		cacheData ["id"] = id;
		cacheData ["status"] = status;
		return cacheData;
	}
}
