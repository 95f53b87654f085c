// Hand-written members of the generated ObjectConfig (ObjectConfig.proto); kept apart so that a regenerate keeps them.
public sealed partial class ObjectConfig
{
	private string _fullUrl;
	private string _fullShowUrl;

	/// <summary>
	/// Icon path for the object: Key + ".png", resolved by FileUtils and cached until CleanCache.
	/// </summary>
	public string FullUrl
	{
		get
		{
			if (_fullUrl == null)
			{
				_fullUrl = SingletonData<FileUtils>.Instance.GetFullPath(Key + ".png");
			}
			return _fullUrl;
		}
	}

	/// <summary>
	/// Shop picture path for the object: Key + "Show.png", resolved and cached the same way.
	/// </summary>
	public string FullShowUrl
	{
		get
		{
			if (_fullShowUrl == null)
			{
				_fullShowUrl = SingletonData<FileUtils>.Instance.GetFullPath(Key + "Show.png");
			}
			return _fullShowUrl;
		}
	}

	public void CleanCache()
	{
		_fullUrl = null;
		_fullShowUrl = null;
	}
}
