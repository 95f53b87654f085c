using System.Collections.Generic;

/// <summary>
/// The skills of one unit, one per key ("Time", "Activate"). update runs them and stops and drops
/// those that are done: a finished ActivateSkill writes the food's final status only when it is
/// stopped, which is what makes a food draggable.
/// </summary>
public class SkillManager
{
	class Entry
	{
		public string key;
		public SkillInterval skill;
		public bool started;
	}

	readonly Unit _unit;
	readonly List<Entry> _entries = new List<Entry>();

	/// <summary>
	/// The unit is in its circle state (a food under its lid); the skills read the food's status
	/// themselves.
	/// </summary>
	public bool circle { get; private set; }

	public SkillManager(Unit unit)
	{
		_unit = unit;
	}

	public void addSkill(string key, SkillInterval skill, bool replace, bool startNow)
	{
		Entry old = _entries.Find(x => x.key == key);
		if (old != null)
		{
			if (!replace)
			{
				return;
			}
			stopEntry(old);
		}

		Entry entry = new Entry();
		entry.key = key;
		entry.skill = skill;
		_entries.Add(entry);
		if (startNow)
		{
			startEntry(entry);
		}
	}

	public void update(float dt)
	{
		foreach (Entry entry in _entries.ToArray())
		{
			if (!_entries.Contains(entry))
			{
				continue;
			}
			if (!entry.started)
			{
				startEntry(entry);
			}
			entry.skill.update(dt);
		}
		stopDone();
	}

	public void startCircle()
	{
		circle = true;
	}

	public void stopCircle()
	{
		circle = false;
	}

	public void onTouchBegin()
	{
		foreach (SkillInterval skill in startedSkills())
		{
			skill.onTouchBegin();
		}
	}

	public void onClick()
	{
		foreach (SkillInterval skill in startedSkills())
		{
			skill.onClick();
		}
	}

	public void updatePosition()
	{
		foreach (SkillInterval skill in startedSkills())
		{
			skill.updatePosition();
		}
	}

	public void tapBtnEvent(bool showAni)
	{
		stopDone();
		foreach (SkillInterval skill in startedSkills())
		{
			skill.tapBtnEvent(showAni);
		}
	}

	public void stopAll()
	{
		foreach (Entry entry in _entries.ToArray())
		{
			stopEntry(entry);
		}
	}

	void startEntry(Entry entry)
	{
		entry.started = true;
		entry.skill.startWithUnit(_unit);
	}

	void stopEntry(Entry entry)
	{
		_entries.Remove(entry);
		if (entry.started)
		{
			entry.skill.stop();
		}
	}

	void stopDone()
	{
		foreach (Entry entry in _entries.ToArray())
		{
			if (entry.started && _entries.Contains(entry) && entry.skill.isDone())
			{
				stopEntry(entry);
			}
		}
	}

	// A copy, so a handler may add or stop skills meanwhile.
	List<SkillInterval> startedSkills()
	{
		List<SkillInterval> result = new List<SkillInterval>();
		foreach (Entry entry in _entries)
		{
			if (entry.started)
			{
				result.Add(entry.skill);
			}
		}
		return result;
	}
}
