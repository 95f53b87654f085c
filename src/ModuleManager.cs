/*
 * Reads a module list from JSON and, for each entry, resolves a type by name and registers that
 * type's static Instance as a config handler, a data handler or both, keyed by module name. The
 * registries then drive bulk operations: reloading, prefix-based clearing and reloading, dropping
 * the database and switching language, each applied to every registered handler. It also builds a
 * device identifier from Android system APIs and hashes the result, with a persisted random GUID
 * as the fallback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

using System.Security.Cryptography;
using System.Text;

public sealed class ModuleManager : ConfigHandler<ModuleManager>
{
    public const string DefaultMacString = "00000000000000000000000000000000";
    public const string DeviceUuidString = "DeviceUuidString";

    /// <summary>
    /// Config handlers keyed by module name; filled in OnLoadConfig and used by ChangeLanguage.
    /// </summary>
    Dictionary<string, IConfigHandler> _moduleConfigs;
    /// <summary>
    /// Data handlers keyed by module name; most of the bulk methods here iterate over it.
    /// </summary>
    Dictionary<string, IDataHandler> _moduleDatas;

    public Dictionary<string, IConfigHandler> moduleConfigs
    {
        get
        {
            return _moduleConfigs;
        }
    }

    public Dictionary<string, IDataHandler> moduleDatas
    {
        get
        {
            return _moduleDatas;
        }
    }

    #region ConfigHandler implementation

    protected override void OnInit()
    {
        _configRelativeURL = "module.json";
        _moduleConfigs = new Dictionary<string, IConfigHandler>();
        _moduleDatas = new Dictionary<string, IDataHandler>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        // Both registries are rebuilt from scratch, so a reload doesn't keep modules that were
        // removed from the config.
        _moduleConfigs.Clear();
        _moduleDatas.Clear();

        List<object> sysConfigs = _config.listValue("config");
        foreach (object o in sysConfigs)
        {
            Dictionary<string, object> dict = o.toDictionary();

            string classStr = dict.stringValue("class");
            string module = dict.stringValue("module");

            string configPath = dict.stringValue("configPath");

            Type type = Type.GetType(classStr);

            // A non-empty configPath marks the type as a config handler and a non-empty tableName
            // as a data handler; one entry may be both.
            if (!string.IsNullOrEmpty(configPath))
            {
                IConfigHandler tmpCfgHandler;
                // The first entry for a module wins, and this continue skips the rest of the
                // entry, so its tableName is not checked either.
                if(_moduleConfigs.TryGetValue(module, out tmpCfgHandler))
                {
                    continue;
                }
                IConfigHandler cfgHandler = type.getStaticProperty<IConfigHandler>("Instance");
                _moduleConfigs.Add(module, cfgHandler);
            }

            string tableName = dict.stringValue("tableName");

            if (!string.IsNullOrEmpty(tableName))
            {
                IDataHandler tmpDataHandler;
                if (_moduleDatas.TryGetValue(module, out tmpDataHandler))
                {
                    continue;
                }
                IDataHandler dataHandler = type.getStaticProperty<IDataHandler>("Instance");
                _moduleDatas.Add(module, dataHandler);
            }
        }
    }

    #endregion

    /// <summary>
    /// Reloads user data in a fixed order: user defaults, then every registered module, then the
    /// stored app version is brought up to date. Finally, if guide 1 isn't complete, the resource,
    /// food and event handlers are reverted to their initial state.
    /// </summary>
    public void ReloadGameData()
    {
        // user defaults first
        DataHandler<UserDefaultsDataHandler>.Instance.ReloadUserData();

        // other datas
        foreach (var kv in _moduleDatas)
        {
            kv.Value.ReloadUserData();
        }

        // check app version
        string localVersion = Common.StringFromUserDefaults("AppVersion");
        string appVersion = Application.version;
        // The stored version is rewritten only when it is missing or differs from
        // Application.version.
        if(string.IsNullOrEmpty(localVersion) || !localVersion.Equals(appVersion))
        {
            Common.SetStringToUserDefaults(appVersion, "AppVersion");
        }

        bool guideComplete = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(1);
        if (!guideComplete)
        {
            DataHandler<ResourceDataHandler>.Instance.revertInit();
            DataHandler<FoodDataHandler>.Instance.revertInit();
            DataHandler<EventDataHandler>.Instance.revertInit();
            
        }
    }

    /// <summary>
    /// This and the two prefix methods below pass the same call to every registered data handler.
    /// </summary>
    public void ClearGameDataByPrefix()
    {
        foreach (var kv in _moduleDatas)
        {
            kv.Value.ClearGameDataByPrefix();
        }
    }

    public void ReloadGameConfigByPrefix()
    {
        foreach (var kv in _moduleDatas)
        {
            kv.Value.ReloadConfigByPrefix();
        }
    }

    public void ReloadGameDataByPrefix()
    {
        foreach (var kv in _moduleDatas)
        {
            kv.Value.ReloadUserDataByPrefix();
        }
    }

    public void DropDB()
    {
        // The shared database is dropped before each handler is told to drop its own data; null
        // handlers and a null registry are skipped.
        SingletonData<DatabaseManager>.Instance.Drop();

        if (!ObjectConvert.isNull(_moduleDatas))
        {
            foreach (KeyValuePair<string, IDataHandler> kv in _moduleDatas)
            {
                if(!ObjectConvert.isNull(kv.Value))
                {
                    kv.Value.DropDB();
                }
            }
        }
    }

    /// <summary>
    /// Data handlers are switched first, then config handlers, then the date formatter.
    /// </summary>
    public override void ChangeLanguage()
    {
        foreach (KeyValuePair<string, IDataHandler> kv in _moduleDatas)
        {
            if (!ObjectConvert.isNull(kv.Value))
            {
                kv.Value.ChangeLanguage();
            }
        }

        foreach (KeyValuePair<string, IConfigHandler> kv in _moduleConfigs)
        {
            if (!ObjectConvert.isNull(kv.Value))
            {
                kv.Value.ChangeLanguage();
            }
        }

        DateTimeFormatter.ChangeLanguage();
    }

    private static string GetMd5Hash(string input)
    {
        // Empty input returns an empty string rather than the hash of zero bytes.
        if (input == string.Empty)
        {
            return string.Empty;
        }

        MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider();
        byte[] md5Bytes = md5provider.ComputeHash(Encoding.Default.GetBytes(input));
        StringBuilder sb = new StringBuilder();

        // Each of the 16 MD5 bytes becomes two lowercase hex digits, giving a 32-character string;
        // for example, byte 10 becomes "0a".
        for (int i = 0; i < md5Bytes.Length; i++)
        {
            sb.Append(md5Bytes[i].ToString("x2"));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Tries its sources in order: the telephony device ID, then the secure-settings Android ID
    /// only if that call threw, then a MAC address read from a system file with its colons removed.
    /// A usable result is MD5-hashed. If the MAC read failed, or any Android bridge call throws, it
    /// falls back to GetDeviceUniqueIdentifier.
    /// </summary>
    public static string GenerateGlobalUniqueIdentifier()
    {
        try
        {
            string deviceId = string.Empty;
            var androidPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var activity = androidPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            var contextClass = new AndroidJavaClass("android.content.Context");
            string telephonyService = contextClass.GetStatic<string>("TELEPHONY_SERVICE");
            var telManager = activity.Call<AndroidJavaObject>("getSystemService", telephonyService);
            bool required = false;

            try
            {
                deviceId = telManager.Call<string>("getDeviceId");
            }
            catch
            {
                required = true;
            }
            // A null result without an exception leaves required false, so the Android ID step is
            // skipped and the MAC step comes next.
            if (deviceId == null)
            {
                deviceId = string.Empty;
            }

            if (required)
            {
                var secureClass = new AndroidJavaClass("android.provider.Settings$Secure");
                string androidId = secureClass.GetStatic<string>("ANDROID_ID");
                var contentResolver = activity.Call<AndroidJavaObject>("getContentResolver");
                deviceId = secureClass.CallStatic<string>("getString", contentResolver, androidId);
                if (deviceId == null)
                {
                    deviceId = string.Empty;
                }
            }

            if (deviceId == string.Empty)
            {
                // The default stays in place when the file can't be read, and the check below then
                // switches to the GUID fallback.
                string macString = DefaultMacString;
                try
                {
                    StreamReader sr = new StreamReader("/sys/class/net/wlan0/address");
                    macString = sr.ReadLine();
                    sr.Close();
                }
                catch (Exception ex)
                {
                    Debug.LogWarning(ex);
                }
                deviceId = macString.Replace(":", string.Empty);
            }

            if (deviceId == DefaultMacString)
            {
                return GetDeviceUniqueIdentifier();
            }
            return GetMd5Hash(deviceId);
        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
            return GetDeviceUniqueIdentifier();
        }
    }

    /// <summary>
    /// Returns the GUID stored in PlayerPrefs, creating and saving a new one on first use, so the
    /// value stays the same across calls until the preferences are cleared.
    /// </summary>
    public static string GetDeviceUniqueIdentifier()
    {

        if (PlayerPrefs.HasKey(DeviceUuidString))
        {
            return PlayerPrefs.GetString(DeviceUuidString);
        }
        else
        {
            string identifierString = Guid.NewGuid().ToString();
            PlayerPrefs.SetString(DeviceUuidString, identifierString);
            PlayerPrefs.Save();
            return identifierString;
        }

    }
}
