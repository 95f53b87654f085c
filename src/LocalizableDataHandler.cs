using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The texts of the current language: Localizable-{lang}.json maps each text key to its text. A key
/// without a text shows as itself. LocalizableXML-{lang}.xml holds the texts of the UI packages.
/// </summary>
public sealed class LocalizableDataHandler : ConfigHandler<LocalizableDataHandler>
{
	string _fairyStrings;

	protected override void OnInit()
	{
		_configRelativeURL = Common.GetCurrentLocalizedFileName();
	}

	/// <summary>
	/// The unit after a per-second amount ("120/s").
	/// </summary>
	public string TimeUnitS
	{
		get
		{
			return LocalizedStringForKey("TimeUnitS", false);
		}
	}

	/// <summary>
	/// The text for key, in capitals when toUpper; UBB tags such as [color=#fa7b5d] keep their case.
	/// </summary>
	public string LocalizedStringForKey(string key, bool toUpper)
	{
		if (key == null)
		{
			return null;
		}
		string text = _config.stringValue(key, key);
		return toUpper ? UpperOutsideTags(text) : text;
	}

	// Tags and [img] sources keep their case: FairyGUI reads them as written.
	static string UpperOutsideTags(string text)
	{
		StringBuilder sb = new StringBuilder(text.Length);
		int i = 0;
		while (i < text.Length)
		{
			int end = -1;
			if (text[i] == '[')
			{
				end = text.IndexOf(']', i);
				if (end >= 0 && string.CompareOrdinal(text, i, "[img]", 0, 5) == 0)
				{
					int close = text.IndexOf("[/img]", end, System.StringComparison.Ordinal);
					end = close >= 0 ? close + 5 : text.Length - 1;
				}
			}
			if (end >= 0)
			{
				sb.Append(text, i, end - i + 1);
				i = end + 1;
			}
			else
			{
				sb.Append(char.ToUpperInvariant(text[i]));
				i++;
			}
		}
		return sb.ToString();
	}

	public List<LocalizableConfig> GetLanguageList()
	{
		List<LocalizableConfig> list = new List<LocalizableConfig>();
		foreach (string language in Common.LanguageList)
		{
			list.Add(new LocalizableConfig(language, "Language_" + language));
		}
		return list;
	}

	/// <summary>
	/// Loads the texts of the language now set (Common.GetCurrentLanguage).
	/// </summary>
	public void ReloadCurrentLocalizable()
	{
		_configRelativeURL = Common.GetCurrentLocalizedFileName();
		LoadConfig();
	}

	/// <summary>
	/// Loads the UI package texts of the language now set. The FairyGUI stand-in takes no strings
	/// source, so they are only kept.
	/// </summary>
	public void ReloadFairyLocalizable()
	{
		string file = Common.GetLocalizedFileNameWithXML();
		TextAsset textAsset = Resources.Load<TextAsset>(Path.ChangeExtension(file, null));
		if (textAsset == null)
		{
			Debug.LogError("Texts not found: Resources/" + file);
			return;
		}
		_fairyStrings = textAsset.text;
	}

	public override void ChangeLanguage()
	{
		ReloadCurrentLocalizable();
	}
}
