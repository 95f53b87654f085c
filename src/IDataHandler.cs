/// <summary>
/// The untyped face of a DataHandler&lt;T&gt; singleton, as ModuleManager and EducationData keep it.
/// </summary>
public interface IDataHandler
{
	void SaveCacheData();

	void ReloadUserData();

	void ClearGameDataByPrefix();

	void ReloadConfigByPrefix();

	void ReloadUserDataByPrefix();

	void DropDB();

	void ChangeLanguage();
}
