using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// Counts the users of each FairyGUI package: a package is added on its first use and removed when
/// its last user gives it back.
/// </summary>
public class CacheManager : SingletonData<CacheManager>
{
	private readonly Dictionary<string, int> _packageCounts = new Dictionary<string, int>();

	public static string PackagePath(string package)
	{
		return "UI/" + package;
	}

	public static void AddPackage(string package, UILoadCallback callback = null)
	{
		Dictionary<string, int> counts = Instance._packageCounts;
		int count;
		counts.TryGetValue(package, out count);
		if (count == 0 || UIPackage.GetByName(package) == null)
		{
			UIPackage.AddPackage(PackagePath(package));
		}
		counts[package] = count + 1;
		if (callback != null)
		{
			callback();
		}
	}

	public static void RemovePackage(string package)
	{
		Dictionary<string, int> counts = Instance._packageCounts;
		int count;
		if (!counts.TryGetValue(package, out count))
		{
			return;
		}
		if (count <= 1)
		{
			counts.Remove(package);
			UIPackage.RemovePackage(package);
		}
		else
		{
			counts[package] = count - 1;
		}
	}

	/// <summary>
	/// Called after a language change. A package is removed as soon as its last user gives it back, so
	/// none of the old language stays cached and there is nothing more to drop.
	/// </summary>
	public void CleanLanguageCaches()
	{
	}
}
