/*
 * Counts how many unlockable systems open at one player level, grouped under their parent key.
 * ReloadConfig sets the level, clears the counts and then walks the unlock system tree
 * recursively. Entries hidden from the unlock UI, and entries whose condition isn't a level, are
 * skipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelUpConfig
{
	
	public LevelUpConfig ()
	{
		// ReloadConfig clears this before each reload, so counts reflect only the current level.
		rewards = new Dictionary<string, int> ();
	}

	public int level { get; private set; }
	public Dictionary<string, int> rewards { get; private set; }

	public void ReloadConfig (int level)
	{
		this.level = level;
		rewards.Clear ();

		checkUnlockSystemConfig (DataHandler<UnlockSystemDataHandler>.Instance._unlockSystemConfigs, null);
	}

	/// <summary>
	/// str is the key of the parent being walked, or null at the top level; a nested parent passes
	/// its own key, so each entry is counted under its nearest enclosing parent.
	/// </summary>
	private void checkUnlockSystemConfig (Dictionary<string ,UnlockSystemConfig> configs, string str)
	{
		foreach (KeyValuePair<string, UnlockSystemConfig> pair in configs)
		{
			UnlockSystemConfig config = pair.Value;
			string key = config.Key;

			if (config.Type == UnlockSystemType.Parent)
			{
				checkUnlockSystemConfig (config.Configs, key);
			}
			else
			{
				if (config.HideUnlockUI)
				{
					continue;
				}

				if (config.UnlockConditionConfig.Type != UnlockConditionType.Level)
				{
					continue;
				}

				if (config.UnlockConditionConfig.Level == level)
				{
					// Example: a leaf under parent "city" that unlocks at level 5 adds 1 to
					// rewards["city"], while a top-level leaf counts under its own key.
					string k = (str == null) ? key : str;
					int count = 0;
					// TryGetValue leaves count at 0 when the key is absent, so the first match
					// stores 1.
					rewards.TryGetValue (k, out count);
					rewards [k] = count + 1;
				}
			}
		}
	}
}
