/*
 * Keeps two ad-driven cooldowns, one for buying food and one for upgrading food, plus the
 * per-stage upgrade data that the upgrade ad refills. Each cooldown is stored as an absolute end
 * time and compared against NTPManger time. Each also has a boolean flag that turns true once its
 * end time is reached, and the flag raises a change event only when its value actually flips.
 * OnLoadConfig must run before OnLoadUserData, which reads ConfigRoot to pick stage configs,
 * restores the end times and then calls UpdateRemainingTime. The methods that start a timer
 * persist the new end time immediately and re-run UpdateRemainingTime so the flags stay in step.
 */
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf.Collections;
using Google.Protobuf;

public delegate void OnChangeAdBuyFood();
public delegate void OnChangeAdUpgradeFood();

public sealed class AdsDataHandler : DataHandler<AdsDataHandler>
{
    /// <summary>
    /// Absolute end time of the buy-food cooldown, in the same units as NTPManger.Instance.time and
    /// persisted under "buyFoodTime"; _upgradeFoodTime does the same for the upgrade cooldown under
    /// "upgradeFoodTime".
    /// </summary>
    int _buyFoodTime;
    int _upgradeFoodTime;
	bool _buyFoodCountdown;
	bool _upgradeFoodCountdown;
    ObjectKeyCount _upgradeCostKeyCount;

    public AdsConfigRoot ConfigRoot   { get; private set; }
    public bool canUpgradeAds;
    public AdsStageUpgradeData adsStageUpgradeData { get; private set; }
 
    /// <summary>
    /// Zero or negative means the cooldown has ended; for example an end time of 1000 at current
    /// time 1040 gives -40.
    /// </summary>
    public int BuyFoodRemainingTime
    {
        get
        {
            return _buyFoodTime - NTPManger.Instance.time;
        }
    }

    public int UpgradeFoodRemainingTime
    {
        get
        {
            return _upgradeFoodTime - NTPManger.Instance.time;
        }
    }

    public bool BuyFoodCountdown
    {
        get
        {
            return _buyFoodCountdown;
        }
        set
        {
            // Returning on an unchanged value means subscribers hear only real transitions, not
            // every assignment made by UpdateRemainingTime.
            if (_buyFoodCountdown == value)
            {
                return;
            }
            _buyFoodCountdown = value;

            if(ChangeAdBuyFoodEvent != null)
            {
                ChangeAdBuyFoodEvent();
            }
        }
    }

	public bool UpgradeFoodCountdown
    {
        get
        {
            return _upgradeFoodCountdown;
        }
        set
        {
            if (_upgradeFoodCountdown == value)
            {
                return;
            }
            _upgradeFoodCountdown = value;

            if (ChangeAdUpgradeFoodEvent != null)
            {
                ChangeAdUpgradeFoodEvent();
            }
        }
    }

    /// <summary>
    /// The first cost of the configured upgrade cost id is looked up once on first read and then
    /// reused; ConfigRoot must already be loaded.
    /// </summary>
    public ObjectKeyCount UpgradeCostKeyCount
    {
        get
        {
            if(_upgradeCostKeyCount == null)
            {
                _upgradeCostKeyCount = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(ConfigRoot.Config.UpgradeCostId);
            }
            return _upgradeCostKeyCount;
        }
    }

    #region event handler
	public event OnChangeAdBuyFood ChangeAdBuyFoodEvent;
    public event OnChangeAdUpgradeFood ChangeAdUpgradeFoodEvent;
    #endregion
    
	#region IDataHandler implementation
	protected override void OnInit ()
	{
        _configRelativeURL = "ads.bytes";
        _tableName = "ads";
        isProtobuf = true;
        hasConfigExtraPrefix = true;
        hasTableExtraPrefix = true;
	}

    protected override void OnLoadConfig( TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        ConfigRoot = AdsConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

	protected override void OnLoadUserData()
	{
        base.OnLoadUserData();

        adsStageUpgradeData = new AdsStageUpgradeData();
        List<object> data = _userData.listValue("upgradeData");


        RepeatedField<AdsStageRootConfig> roots = ConfigRoot.Config.StageRoot;

        // The stage set is chosen by the highest food id, clamped into the root list: with 5
        // roots, currentMaxId 3 picks index 2, 0 picks index 0 and 9 picks index 4.
        RepeatedField<AdsStageConfig> stageConfigs = roots[Mathf.Clamp(DataHandler<FoodDataHandler>.Instance.currentMaxId-1, 0, roots.Count-1)].Stage;
        MapField<int, AdsPropertyConfig> propertyConfigs = ConfigRoot.Config.Property;

        if(data != null)
        {
            // restore upgrade data
            adsStageUpgradeData.reloadByData(data, stageConfigs, propertyConfigs);
        }
        else
        {
            // generate new data
            adsStageUpgradeData.reloadByConfig(stageConfigs, propertyConfigs);
        }
        canUpgradeAds = true;

		_buyFoodTime = _userData.intValue("buyFoodTime");
        _upgradeFoodTime = _userData.intValue("upgradeFoodTime");
		// Setting the flags from the stored end times fires the change events if they differ from
		// the current values, before UpdateRemainingTime runs.
		BuyFoodCountdown = BuyFoodRemainingTime <= 0;
        UpgradeFoodCountdown = UpgradeFoodRemainingTime <= 0;

        // If the upgrade flag was just set true above, this call finds it already true, so it
        // fills the upgrade data and starts a fresh upgrade cooldown straight away.
        UpdateRemainingTime();
    }

    public override void SaveCacheData()
    {
        // Written before the base save so the serialized upgrade data is stored with the rest of
        // the user data.
        _userData["upgradeData"] = adsStageUpgradeData.toList();
        base.SaveCacheData();
    }


    public void BuyFoodTime()
    {
        // Clearing the flag first means UpdateRemainingTime turns it back on only once the new end
        // time has passed; with a limit of 0 it flips back within the same call, firing the event
        // twice.
        BuyFoodCountdown = false;
        _buyFoodTime = NTPManger.Instance.time + ConfigRoot.Config.BuyFoodLimitTime;
        _userData["buyFoodTime"] = _buyFoodTime;
        SaveUserData();
        UpdateRemainingTime();
    }

    public void ReloadBuyFoodTime()
    {
        BuyFoodCountdown = false;
        // Ending the cooldown at the current time leaves zero remaining, so the
        // UpdateRemainingTime call sets BuyFoodCountdown back to true and buying is available
        // again at once.
        _buyFoodTime = NTPManger.Instance.time;
        _userData["buyFoodTime"] = _buyFoodTime;
        SaveUserData();
        UpdateRemainingTime();
    }

    public void UpgradeFoodTime()
    {
        canUpgradeAds = true;
		UpgradeFoodCountdown = false;
        // Because the flag was cleared just above, UpdateRemainingTime takes its time-check branch
        // and doesn't call back into this method in the same pass.
        _upgradeFoodTime = NTPManger.Instance.time + ConfigRoot.Config.UpgradeFoodLimitTime;
        _userData["upgradeFoodTime"] = _upgradeFoodTime;
        SaveUserData();
        UpdateRemainingTime();
    }

	public override void RemoveDelegate()
	{
		ChangeAdBuyFoodEvent = null;
        ChangeAdUpgradeFoodEvent = null;
	}

    #endregion

    /// <summary>
    /// Across successive calls, the first call after the upgrade cooldown ends only raises
    /// UpgradeFoodCountdown; the next call finds it true, fills the upgrade data and restarts the
    /// cooldown through UpgradeFoodTime.
    /// </summary>
    public void UpdateRemainingTime()
    {
		if (!BuyFoodCountdown && BuyFoodRemainingTime <= 0) {
			BuyFoodCountdown = true;
		}
		if (!UpgradeFoodCountdown)
        {
            if (UpgradeFoodRemainingTime <= 0)
            {
                UpgradeFoodCountdown = true;
            }
        }
        else
        {
            adsStageUpgradeData.fill();

            UpgradeFoodTime();
        }
    }
}
