using FairyGUI;

/// <summary>
/// Which restaurant the main scene runs ("main" or an event key), whether this is the first time
/// the main scene runs since the app started, and the app-wide UI settings: the common package and
/// the default font.
/// </summary>
public class SettingManager : SingletonData<SettingManager>
{
	public const string CommonPackage = "CommonUI";

	private bool _sceneDataLoaded;
	private bool _commonPackageAdded;

	/// <summary>
	/// The restaurant that the main scene runs.
	/// </summary>
	public string currentSceneName = EduScene.Main;

	/// <summary>
	/// True while the main scene runs for the first time since the app started; false after a
	/// reload of the scene.
	/// </summary>
	public bool firstLogin { get; private set; }

	public SettingManager()
	{
		firstLogin = true;
	}

	/// <summary>
	/// Called by the main scene when it starts. An event keeps its own data: the handlers with a
	/// prefixed config or table read "{event}_" files and tables, the main restaurant the plain ones.
	/// </summary>
	public void ReloadCurrentSceneData()
	{
		firstLogin = !_sceneDataLoaded;
		_sceneDataLoaded = true;

		string prefix = currentSceneName == EduScene.Main ? string.Empty : currentSceneName + "_";
		if (prefix == DataHandlerUtils.ExtraPrefix)
		{
			return;
		}
		DataHandlerUtils.ExtraPrefix = prefix;
		ConfigHandler<ModuleManager>.Instance.ReloadGameConfigByPrefix();
		ConfigHandler<ModuleManager>.Instance.ReloadGameDataByPrefix();
	}

	/// <summary>
	/// Keeps CommonUI loaded for the windows that use it without adding it themselves.
	/// </summary>
	public void AddCommonPackage()
	{
		if (_commonPackageAdded)
		{
			return;
		}
		_commonPackageAdded = true;
		CacheManager.AddPackage(CommonPackage, null);
	}

	public void RemoveCommonPackage()
	{
		if (!_commonPackageAdded)
		{
			return;
		}
		_commonPackageAdded = false;
		CacheManager.RemovePackage(CommonPackage);
	}

	/// <summary>
	/// The font of the language: DIN for English, Source Han Sans for the others.
	/// </summary>
	public void SetDefaultFont(string lang)
	{
		if (lang == null || lang == "en")
		{
			UIConfig.defaultFont = "res/Fonts/LinotypeDINNextLTProBoldCondensed";
		}
		else
		{
			UIConfig.defaultFont = "res/Fonts/SourceHanSansCN-Bold";
		}
	}
}
