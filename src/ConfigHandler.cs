using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A singleton that owns one config file. Instance makes it on first use: OnInit sets the file name
/// and the flags, then the file is read from Resources and handed to OnLoadConfig.
/// </summary>
public abstract class ConfigHandler<T> : IConfigHandler where T : ConfigHandler<T>, new()
{
	static T _instance;

	// A new boot (the tests boot more than once) starts with fresh handlers and the main
	// restaurant's data (no prefix).
	static ConfigHandler()
	{
		Engine.onReset += () =>
		{
			_instance = null;
			DataHandlerUtils.ExtraPrefix = string.Empty;
		};
	}

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new T();
				_instance.OnInit();
				_instance.LoadConfig();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The config file under Resources, with its extension ("food.bytes", "area.json"). Null for no
	/// config.
	/// </summary>
	protected string _configRelativeURL;

	/// <summary>
	/// The parsed root object of a JSON config.
	/// </summary>
	protected Dictionary<string, object> _config;

	/// <summary>
	/// The config is binary protobuf: the handler parses textAsset.bytes itself.
	/// </summary>
	protected bool isProtobuf;

	/// <summary>
	/// The file name is prefixed with DataHandlerUtils.ExtraPrefix.
	/// </summary>
	protected bool hasConfigExtraPrefix;

	protected virtual void OnInit()
	{
	}

	/// <summary>
	/// Reads the config file again and hands it to OnLoadConfig. A missing file is logged and
	/// leaves the handler as it was.
	/// </summary>
	public void LoadConfig()
	{
		if (string.IsNullOrEmpty(_configRelativeURL))
		{
			return;
		}

		string url = _configRelativeURL;
		if (hasConfigExtraPrefix)
		{
			url = DataHandlerUtils.ExtraPrefix + url;
		}

		// Resources paths name a file without its extension.
		TextAsset textAsset = Resources.Load<TextAsset>(Path.ChangeExtension(url, null));
		if (textAsset == null)
		{
			Debug.LogError("Config file not found: Resources/" + url);
			return;
		}
		OnLoadConfig(textAsset);
	}

	protected virtual void OnLoadConfig(TextAsset textAsset)
	{
		if (isProtobuf)
		{
			return;
		}
		_config = JsonParse.DeserializeObject(textAsset.text).toDictionary();
	}

	public virtual void ChangeLanguage()
	{
	}
}
