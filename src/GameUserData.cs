using System;
using System.Collections.Generic;

/// <summary>
/// The player's level (from 1) and the experience gathered toward the next level.
/// </summary>
public class GameUserData
{
	public int userLevel { get; private set; }
	public double exp { get; private set; }

	public void ReloadData(Dictionary<string, object> data)
	{
		userLevel = data.intValue("level", 1);
		exp = data.doubleValue("exp", 0);
	}

	/// <summary>
	/// Adds experience to level and exp, rising a level each time exp reaches the level's needExp.
	/// At the last configured level exp stops at its needExp. False when nothing is added.
	/// </summary>
	public bool UserAddExp(double addExp, ref int level, ref double currentExp)
	{
		if (addExp <= 0)
		{
			return false;
		}

		Dictionary<string, object> levels = UserDataHandler.Instance.GetUserLevelConfig();
		currentExp += addExp;
		while (true)
		{
			double needExp = levels.dictionaryValue(level.ToString()).doubleValue("needExp", 0);
			if (needExp <= 0 || currentExp < needExp)
			{
				break;
			}
			if (levels.dictionaryValue((level + 1).ToString()) == null)
			{
				currentExp = needExp;
				break;
			}
			currentExp -= needExp;
			level++;
		}
		return true;
	}
}
