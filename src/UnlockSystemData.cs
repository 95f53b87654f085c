using System.Collections.Generic;

/// <summary>
/// Unlock state of one system. A Normal system is a single flag; a Parent system holds its unlocked
/// children and counts as unlocked once it has one.
/// </summary>
public class UnlockSystemData
{
	public string System { get; set; }
	public bool IsUnlocked { get; private set; }
	private Dictionary<string, UnlockSystemData> _children = new Dictionary<string, UnlockSystemData>();

	public void ReloadUnlocked(bool unlocked)
	{
		this.IsUnlocked = unlocked;
	}

	/// <summary>
	/// Adds the children in data (child name to unlocked flag). Children already held are kept, since
	/// the handler passes only the newly reached ones.
	/// </summary>
	public void ReloadData(Dictionary<string, object> data)
	{
		foreach (var item in data)
		{
			var child = new UnlockSystemData();
			child.System = item.Key;
			child.ReloadUnlocked(item.Value.toBool());
			_children[item.Key] = child;
		}
		this.IsUnlocked = _children.Count > 0;
	}

	public UnlockSystemData GetChildSystem(string system)
	{
		UnlockSystemData child = null;
		_children.TryGetValue(system, out child);
		return child;
	}

	/// <summary>
	/// The saved form: the flag for a Normal system, a dictionary of child flags for a Parent.
	/// </summary>
	public object toObject(UnlockSystemType type)
	{
		if (type == UnlockSystemType.Normal)
		{
			return this.IsUnlocked;
		}
		var result = new Dictionary<string, object>();
		foreach (var item in _children)
		{
			result[item.Key] = item.Value.IsUnlocked;
		}
		return result;
	}
}
