/*
 * Parses one mission definition row from a dictionary into an id, a name, a type code, per-food
 * target counts and a gem value.
 */
using System.Collections.Generic;

public class MissionConfig
{
	public MissionConfig ()
	{
	}

	/// <summary>
	/// 配置初始化表中的相关数据
	/// </summary>
	public void reloadConfig (Dictionary<string, object> parameters)
	{
		Config = parameters;
		id = DictionaryConvert.intValue (Config, "id", 0);
		name = DictionaryConvert.stringValue (Config, "name");
		// A type string that isn't in MissionType.Types throws KeyNotFoundException here.
		type = MissionType.Types [DictionaryConvert.stringValue (Config, "type")];
		var countListParam = DictionaryConvert.listValue (Config, "count");
		// count holds one target per food; MissionData.start picks entry foodId - 1, clamped to
		// the array bounds.
		count = new int[countListParam.Count];
		for (int i = 0; i < countListParam.Count; i++)
		{
			count[i] = ObjectConvert.toInt (countListParam [i], 0);
		}
		gem = DictionaryConvert.intValue (Config, "gem", 0);
	}

	public Dictionary<string, object> Config { get; private set; }

	public int id { get; private set; }

	public int type { get; private set; }

	public int[] count { get; private set; }

	public double gem{ get; private set; }

	public string name{ get; private set; }
}
