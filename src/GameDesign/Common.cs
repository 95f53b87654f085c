/*
 * Static helpers shared across the game. Most persistence goes through the UserDefaultsDataHandler
 * singleton: typed setters store values under a key, and typed getters convert them back with
 * ObjectConvert. The language and custom-switch helpers are built on those. On every call,
 * GetCurrentLanguage reconciles the stored app and system languages with the device language and
 * writes back any change, and the current-language file-name helpers use its result. The remaining
 * helpers cover logging, device detection, font sizing, render layers, streaming-asset reads,
 * version comparison, weighted random picks and the clipboard.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using GameDesign;
using LitJson;
using UnityEngine;

/*******************************************************
公共类
*/
namespace GameDesign{}

public sealed class Common
{
	/// <summary>
	/// Device model identifiers that CheckIsIPhone10 matches exactly against
	/// SystemInfo.deviceModel.
	/// </summary>
	public static List<string> IPhoneDeviceTypeList = new List<string>{
		IPhone10Name3,
		IPhone10Name6,
		IPhone11Name8,
		IPhone11Name2,
		IPhone11Name4,
		IPhone11Name6,
	};

	/// <summary>
	/// Supported app languages; GetCurrentLanguage replaces any stored language outside this list
	/// with English.
	/// </summary>
	public static List<string> LanguageList = new List<string>{
		LanguageZH,
		LanguageEN,
		LanguageDE,
		LanguageES,
		LanguagePT,
		LanguageFR,
	};

	/// <summary>
	/// UserDefaults keys: AppLanguage holds the language in use, and SysLanguage holds the device
	/// language seen last time, which lets a change of device language be detected.
	/// </summary>
	public const string AppLanguage = "AppLanguage";

	public const string SysLanguage = "SysLanguage";
	
	public const string HighlightLayer = "21";

	public const string TopResourceHighlightLayer = "25";

	public const string AllHighlightLayer = "30";

	public const string LanguageZH = "zh_CN";
	public const string LanguageEN = "en";
	public const string LanguageDE = "de";
	public const string LanguageES = "es";
	public const string LanguagePT = "pt";
	public const string LanguageFR = "fr";

	public const string IPhone10Name3 = "iPhone10,3";
	public const string IPhone10Name6 = "iPhone10,6";
	public const string IPhone11Name8 = "iPhone11,8";
	public const string IPhone11Name2 = "iPhone11,2";
	public const string IPhone11Name4 = "iPhone11,4";
	public const string IPhone11Name6 = "iPhone11,6";


	public static void Log(string log)
	{
		UnityEngine.Debug.Log("*************** game log " + log);
	}

	/// <summary>
	/// Logs only outside production and appends the seconds since startup to the message.
	/// </summary>
	public static void PropertyTestLog(string log)
	{
		if (CommonConfig.IsProduction())
		{
			return;
		}

		UnityEngine.Debug.Log(log + Time.realtimeSinceStartup);
	}

	public static void PrintDataToJsonString(object data)
	{
		string jsonStr = JsonParse.SerializeObject(data);
		UnityEngine.Debug.Log("PrintDataToJsonString string:" + jsonStr + string.Empty);
	}
	
	/// <summary>
	/// 是否是iPhone10系列
	/// </summary>
	/// <returns></returns>
	public static bool CheckIsIPhone10()
	{
		UnityEngine.Debug.Log("SystemInfo.deviceModel " + SystemInfo.deviceModel);
		return IPhoneDeviceTypeList.Contains(SystemInfo.deviceModel);
	}

    public static int FontSizeCompute(string str, float maxFontSize, int maxLength)
    {
        int strLength = str.Length;
		// Example: a 10-character string with maxFontSize 30 and maxLength 5 gives 30*5/10 = 15,
		// which is scaled by 1.2 and rounded to 18; a string of 5 or fewer characters gives 36.
		float fontSize = strLength <= maxLength ? maxFontSize : maxFontSize * maxLength / strLength;
		return (int)Math.Round(fontSize * 1.2, 0);
	}
	/*
	返回数据的本地存储副本

	param key是UserDefaults中对应数据的释义码
	返回UserDefaults中的数据 如果不存在则返回null
	 */
	public static bool		ContainsUserDefaults(string key)
    {
        // A stored null counts as absent.
        object val = DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key);
        return val != null;
    }
	public static void		RemoveObjectFromUserDefaults(string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.DelUserData(key);
    }

	/*
	存储数据的本地副本

	param value需要存储在UserDefaults中的数据
	param key是UserDefaults中对应数据的释义码
	保存成功后，该数据可以用key作为释义码进行读取
	 */
	public static void		SetStringToUserDefaults(string value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

	public static string	StringFromUserDefaults(string key)
    {
        return ObjectConvert.toString(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key), null);
    }

	public static void		SetBoolToUserDefaults(bool value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

	public static bool		BoolFromUserDefaults(string key)
    {
        return ObjectConvert.toBool(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
    }

	public static void		SetIntegerToUserDefaults(int value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

	public static int		IntegerFromUserDefaults(string key)
    {
        return ObjectConvert.toInt(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
    }

	public static void		SetFloatToUserDefaults(float value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

	public static float		FloatFromUserDefaults(string key)
    {
        return ObjectConvert.toFloat(DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key));
    }

	public static void		SetObjectToUserDefaults(System.Object value, string key)
    {
        DataHandler<UserDefaultsDataHandler>.Instance.SetUserData(key, value);
    }

	public static object	ObjectFromUserDefaults(string key)
    {
        return DataHandler<UserDefaultsDataHandler>.Instance.GetUserData(key);
    }

	/**
	应用需要装载的语言


	param language需要切换的语言Localizable-*.json
	 */
	public static void		SetCurrentLanguage(string language)
    {
        Common.SetStringToUserDefaults(language, AppLanguage);
    }
	/**
	应用需要装载的语言


	param language需要切换的语言Localizable-*.json
	 */
	public static void		SetSystemLanguage(string language)
    {
        Common.SetStringToUserDefaults(language, SysLanguage);
    }
	/**
	当前应用使用的语言
	 */
	public static string	GetCurrentLanguage()
	{
		// The resolved language is saved, logged and returned.
		string language = Common.StringFromUserDefaults(AppLanguage);

		// The system language detected now is compared with the one saved last time; on the first
		// run it is simply saved.
		string sysLanguage = getCurrentSystemLanguage();
		string langUserDefaults = Common.StringFromUserDefaults(SysLanguage);
		if (string.IsNullOrEmpty(langUserDefaults))
		{
			langUserDefaults = sysLanguage;
			Common.SetSystemLanguage(langUserDefaults);
		}
		else if (langUserDefaults != sysLanguage)
		{
			// A changed device language overrides the user's chosen app language, so both stored
			// values switch to it.
			langUserDefaults = sysLanguage;
			Common.SetSystemLanguage(langUserDefaults);

			language = sysLanguage;
			Common.SetCurrentLanguage(language);
		}

		// After that, an empty choice falls back to the system language and an unsupported one to
		// English; for example, a stored "ja" becomes "en".
		if (string.IsNullOrEmpty(language))
		{
			language = sysLanguage;
			Common.SetCurrentLanguage(language);
		}
		else if (!Common.LanguageList.Contains(language))
		{
            language = Common.LanguageEN;
			Common.SetCurrentLanguage(language);
		}
		Common.Log("currentLanguage " + language);

		return language;
	}
	private static string	getCurrentSystemLanguage()
    {
        string curSysLang = string.Empty;
        string result = string.Empty;
        try
        {
            // If reading the system language throws, curSysLang stays empty and the result falls
            // back to English.
            curSysLang = Application.systemLanguage.ToString();
        }
        catch (Exception e)
        {
            Debug.Log("error " + e);
        }

        // There are only two outcomes: zh_CN when the name contains the converted Chinese enum
        // value, otherwise en, so German or French devices also start in English.
        if (curSysLang.Contains(ObjectConvert.toString(SystemLanguage.Chinese, null)))
		{
			result = Common.LanguageZH;
		}
		else
		{
			result = Common.LanguageEN;
		}

		return result;
	}

	public static bool		IsChineseLanguage()
	{
		// This goes through GetCurrentLanguage, which may write to UserDefaults as a side effect.
		return Common.GetCurrentLanguage() == Common.LanguageZH;
	}

	/**
	返回当前应用所用语言的资源文件名字
	 */
	public static string	GetLocalizedFileName(string key)
    {
        // For example, key "de" gives Localizable-de.json.
        return string.Format("Localizable-{0}.json", key);
    }

	public static string	GetCurrentLocalizedFileName()
	{
		string key = Common.GetCurrentLanguage();
	
		return Common.GetLocalizedFileName(key);
	}

	
	/**
	返回当前应用所用语言的资源文件XML名字
	 */
	public static string	GetLocalizedFileNameWithXML()
	{
		string key = Common.GetCurrentLanguage();
	
		return Common.GetLocalizedFileNameWithXML(key);
	}

	public static string	GetLocalizedFileNameWithXML(string key)
	{
		Common.Log("GetCurrentLanguage " + key);
		return string.Format("LocalizableXML-{0}.xml", key);
	}

	public static string LocalizedStringForKey(string key, bool toUpper = true)
	{
		return ConfigHandler<LocalizableDataHandler>.Instance.LocalizedStringForKey(key, toUpper);
    }

	public static bool 		getCustomSwitch(string key)
	{
		return getCustomSwitch(key, "yes");
	}
	public static bool 		getCustomSwitch(string key, string defaultValue)
	{
		string val = Common.StringFromUserDefaults(key);
		// A missing or empty value is replaced by the default and saved, so the first read fixes
		// the switch; only the exact string "yes" reads as true.
		if (string.IsNullOrEmpty(val))
		{
			val = defaultValue;
			Common.SetStringToUserDefaults(val, key);
		}
		return val == "yes";
	}
	public static object	getCustomValue(string key, object defaultValue)
	{
		var val = Common.ObjectFromUserDefaults(key);
		// Only null counts as missing here; any non-null stored value is returned unchanged.
		if (val == null)
		{
			val = defaultValue;
			Common.SetObjectToUserDefaults(val, key);
		}
		return val;
	}
	public static void	setCustomSwitch(bool value, string key)
	{
		// Stored as the strings yes or no so that getCustomSwitch can read it back.
		Common.SetStringToUserDefaults(value?"yes":"no", key);
	}
	public static void	setCustomValue(System.Object value, string key)
	{
		Common.SetObjectToUserDefaults(value, key);
	}

	/**
	设置显示对象的底层渲染图层名字
	 */
	public static void	ChangeGraphicsLayer(DisplayObject displayObj, string layer)
	{
        // Recurses through every child of a Container, so a whole display subtree moves to the
        // given sorting layer.
        if (ObjectConvert.isNull(displayObj)) return;

		resetGraphicsLayer(displayObj.graphics, layer);

		Container container = displayObj as Container;
		if (!ObjectConvert.isNull(container))
		{
			for (int i = 0; i < container.numChildren; ++i)
			{
				DisplayObject ch = container.GetChildAt(i);
				ChangeGraphicsLayer(ch, layer);
			}
		}
	}

	private static void	resetGraphicsLayer(NGraphics graphics, string layer)
    {
        if (ObjectConvert.isNull(graphics)) return;

		// Graphics without a MeshRenderer are skipped.
		if (graphics.meshRenderer != null)
		{
			graphics.meshRenderer.sortingLayerName = layer;
		}
	}

	public static string	ReadAllTextStreamingAssets(string relativeURL)
	{
		string filePath =  null;
		string dataAsJson =  null;

		filePath = System.IO.Path.Combine(Application.streamingAssetsPath, relativeURL);

		if (filePath != null)
		{
			//跨平台
			if (filePath.Contains("://"))
			{
				using (var request = UnityEngine.Networking.UnityWebRequest.Get(filePath))
				{
					request.SendWebRequest();
					while (!request.isDone) { }
					dataAsJson = request.downloadHandler.text;
				}
			}
			//安卓和PC
			else
			{
				// Plain file paths are read directly from disk.
				dataAsJson = System.IO.File.ReadAllText(filePath);
			}
		}
		
		return dataAsJson;
	}

	
	/**
	公共方法
	判断服务器的version和app的version大小  是否需要更新
	 */
	public static bool		compareAppVersion(string version)
	{
		if (version == null)
		{
			return false;
		}
		
		// The result is true when the given version is higher than Application.version.
		string appVersion = Application.version;
		return Common.compareAppVersionMore(appVersion, version);
	}
	
	public static bool		compareAppVersionMore(string version1, string version2)
	{
		// Returns true only when version2 is strictly greater than version1.
		if (string.IsNullOrEmpty(version1)
		|| string.IsNullOrEmpty(version2))
		{
			return false;
		}
	
		bool ret = false;
		// 分割版本号
		string[] arr1 = version1.Split('.');
		string[] arr2 = version2.Split('.');
		// 上面判断防止空数据，所以这边忽略判断
		int len = Math.Max(arr1.Length, arr2.Length);
		
		// Missing parts count as 0, so 1.2 and 1.2.0 compare equal and give false. Example: 1.2.3
		// against 1.10 is equal at the first part, then 10 > 2 at the second part, so the result
		// is true.
		for (int i= 0 ; i < len ; i++)
		{
			int num1 = 0;
			int num2 = 0;
			if (i<arr1.Length) {
				// Parts are converted with ObjectConvert.toInt and compared as numbers rather than
				// as text.
				num1 = ObjectConvert.toInt(arr1[i]);
			}
			if (i<arr2.Length) {
				num2 = ObjectConvert.toInt(arr2[i]);
			}
			// 在相应位比较大小（相同继续循环，比较小直接返回false，大直接返回true）
			if (num2 > num1) {
				ret = true;
				break;
			} else if (num2 < num1) {
				ret = false;
				break;
			}
		}
		return ret;
	}

	/**
	按照字典中关键词对应的值的比率得出一个随机的关键词
	 */
	public static int		CountWeight(Dictionary<int , int> dictionary)
	{
		// Picks a key with probability proportional to its weight by subtracting each weight in
		// turn from a random draw over the total.
		int weightNumTotal = 0;
		foreach (var item in dictionary)
		{
			weightNumTotal += item.Value;
		}
        int key = 0;
        // Example: weights {1:2, 2:3} give a total of 5. A draw of 4 leaves 2 after the first
        // entry and -1 after the second, so key 2 is returned. If no entry brings the draw to zero
        // or below, key stays 0.
        int random = IntConvert.toCCRandomIndex(weightNumTotal);
		foreach (var item in dictionary)
		{
			random -= item.Value;
			if (random <= 0) 
			{
				key = item.Key;
				break;
			}
		}
        return key;
	}
	public static string		CountWeight(Dictionary<string , object> dictionary)
	{
		int weightNumTotal = 0;
		foreach (var item in dictionary)
		{
			// Same cumulative scheme, with weights stored as objects and converted by
			// ObjectConvert.toInt; the result is an empty string when no entry is reached.
			weightNumTotal += ObjectConvert.toInt(item.Value);
		}
        string key = string.Empty;
        int random = IntConvert.toCCRandomIndex(weightNumTotal);
		foreach (var item in dictionary)
		{
			random -= ObjectConvert.toInt(item.Value);
			if (random <= 0) 
			{
				key = item.Key;
				break;
			}
		}
        return key;
	}

	public static void		CopyCodeToString(string str)
	{
		UniClipboard.SetText(str);
	}
	public static string	GetClipboardText()
	{
		return UniClipboard.GetText();
	}

}
