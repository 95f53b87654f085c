using System.Collections.Generic;
using FairyGUI;

/// <summary>
/// The FairyGUI packages a window needs. Window.Show loads them before OnInit; the window's Dispose
/// gives them back through RemovePackage.
/// </summary>
public class BaseUISource : IUISource
{
	private readonly bool _useCache;
	private readonly List<string> _packages = new List<string>();
	private bool _loaded;

	/// <param name="useCache">true: the packages are counted in CacheManager, so a package that
	/// another window still uses stays loaded.</param>
	public BaseUISource(bool useCache, params string[] packages) : this(useCache, packages, null)
	{
	}

	public BaseUISource(bool useCache, string[] packages, string[] extraPackages)
	{
		_useCache = useCache;
		if (packages != null)
		{
			_packages.AddRange(packages);
		}
		if (extraPackages != null)
		{
			_packages.AddRange(extraPackages);
		}
	}

	public bool loaded
	{
		get { return _loaded; }
	}

	public void Load(UILoadCallback callback)
	{
		foreach (string package in _packages)
		{
			if (_useCache)
			{
				CacheManager.AddPackage(package, null);
			}
			else
			{
				UIPackage.AddPackage(CacheManager.PackagePath(package));
			}
		}
		_loaded = true;
		callback();
	}

	public void RemovePackage()
	{
		if (!_loaded)
		{
			return;
		}
		_loaded = false;
		foreach (string package in _packages)
		{
			if (_useCache)
			{
				CacheManager.RemovePackage(package);
			}
			else
			{
				UIPackage.RemovePackage(package);
			}
		}
	}
}
