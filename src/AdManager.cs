/*
 * Picks and plays video ads through a generic singleton manager that owns one AdModelData per
 * configured network key. OnInit builds that dictionary from adsKeys and asks every model to
 * schedule a request. HasVideoAd checks the current _type first; failing that, it moves _type to
 * the first other non-test model that has an ad ready. ShowVideoAd relies on that switch, so it
 * plays whichever type HasVideoAd last chose. The AdsNotification and AdvertisersName strings and
 * the AdsUtils.PlayAds flag are shared across the ad code.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDesign;

public class AdsUtils
{
    /// <summary>
    /// ShowVideoAd sets this to true whenever a model was available, even if that model then
    /// declined to play; ShowVideoAd never sets it back to false.
    /// </summary>
    public static bool PlayAds = false;
}
public class AdsNotification
{
	/// <summary>
	/// Notification keys that ad models are given; AdMopubRewardModelData assigns the four Reward
	/// names in its InitData.
	/// </summary>
	public const string RequestRewardAdResult	= "RequestRewardAdResult";
	public const string PlayRewardAdResult	= "PlayRewardAdResult";
	public const string AgainRequestRewardTimeOut	= "AgainRequestRewardTimeOut";
	public const string AgainRequestRewardSuccess	= "AgainRequestRewardSuccess";
	
	public const string RequestIntersAdResult	= "RequestIntersAdResult";
	public const string PlayIntersAdResult	= "PlayIntersAdResult";
	public const string AgainRequestIntersTimeOut	= "AgainRequestIntersTimeOut";
	public const string AgainRequestIntersSuccess	= "AgainRequestIntersSuccess";
}
public class AdvertisersName
{
    public const string AppLovin        = "AppLovin";
	public const string Unity			= "Unity";
    public const string Vungle          = "Vungle";
    public const string FyberReward     = "FyberReward";
	public const string FyberInters		= "FyberInters";
	public const string MopubReward		= "MopubReward";
	public const string MopubInters		= "MopubInters";
	public const string Test			= "Test";
}
public class AdsManager<T>: SingletonData<T> where T:new()
{
	#region with override
	/// <summary>
	/// Subclasses override defaultType and adsKeys; adsKeys is read once in OnInit, and only keys
	/// with a matching branch there get a model.
	/// </summary>
	protected virtual string 		defaultType {	get {return AdvertisersName.Test;}	}
	protected virtual string[]		adsKeys		{	get {return new [] {AdvertisersName.Test, AdvertisersName.FyberReward};}	}
	public virtual bool      		HasVideoAd
    {
        get
        {
            bool has = false;

            // The current type is tried first, so a network that works stays selected between
            // calls.
            AdModelData model = this.GetCacheData(this._type);
            if(model!=null)
            {
                has = model.HasVideoAd;
            }

            if (!has)
            {
                // Fallback scan: the test model is never chosen here. The first other model with
                // an ad becomes the new _type, a side effect that ShowVideoAd depends on.
                foreach (KeyValuePair<string, AdModelData> pair in this._ads)
                {
                    if (pair.Key == AdvertisersName.Test)
					{
                        continue;
					}
					if (!pair.Value.HasVideoAd)
					{
                        continue;
					}

                    //本类型有广告轮播
                    this._type = pair.Key;
                    has = pair.Value.HasVideoAd;
                    break;
                }
            }
            
            return has;
        }
    }

    public bool             ClosedVideoAd
    {
        get
        {
            bool result = false;

            // Reports only the current type's model; the result is false when that type has no
            // model.
            AdModelData model = this.GetCacheData(this._type);
            if (model != null)
            {
                result = model.ClosedVideoAd;
            }

            return result;
        }
    }
	#endregion

	#region own
	private string			_type = null;

	/// <summary>
	/// Keyed by AdvertisersName value and filled only in OnInit, so every other member expects
	/// OnInit to have run.
	/// </summary>
	private Dictionary<string, AdModelData>	_ads = null;
	private int				_onPauseTime	= 0;
	#endregion

	#region override functions
	protected override void OnInit()
	{
		// The delay last set in the loop is applied both to each model's Delay and to the final
		// schedule call below.
		float delay = 0;
		this._type = this.defaultType;
		this._ads = new Dictionary<string, AdModelData>();

		foreach (string key in this.adsKeys)
		{
			AdModelData data = null;
			// Keys without a branch here, such as AppLovin or Vungle, produce no model and are
			// skipped.
			if (key == AdvertisersName.Test)
			{
				data = new AdTestModelData();
			}
			else if (key == AdvertisersName.MopubReward)
			{
				data = new AdMopubRewardModelData();
				delay = 0;
			}
			else if (key == AdvertisersName.MopubInters)
			{
				data = new AdMopubIntersModelData();
				delay = 0;
			}
			if (null != data)
			{
				// Each model calls ReloadAds back with its play result.
				data.OnPlayAdResult = this.ReloadAds;
				data.Delay = delay;
				this._ads[key] = data;
			}
		}

		this.ScheduleRequestVideoAd(delay);
	}
	#endregion
	public AdModelData		GetCacheData(string type)
    {
        return DictionaryConvert.objectValue<string, AdModelData>(this._ads, type);
    }
    public void             ScheduleRequestVideoAd(float delay = 0)
    {
        foreach (KeyValuePair<string,AdModelData> pair in this._ads)
        {
            // Vungle is excluded from scheduled requests; OnInit never creates a Vungle model in
            // any case.
            if (pair.Key != AdvertisersName.Vungle)
            {
                pair.Value.ScheduleRequestVideoAd(delay);
            }
        }
    }
    /// <summary>
    /// Forwards an AppLovin event string to the AppLovin model if one is registered; otherwise the
    /// event is dropped.
    /// </summary>
    public void             onAppLovinEventReceived(string ev)
    {
        AdModelData model = this.GetCacheData(AdvertisersName.AppLovin);
        if (model != null)
        {
            model.HandlerEvent(ev);
        }
    }

    public bool             ShowVideoAd()
    {
		// HasVideoAd may switch _type to another network before the lookup below uses it.
		if (!this.HasVideoAd)
		{
            Debug.Log("正在播放广告 没有广告可以播放");
			// With nothing playable, a fresh request is made on the current type so that a later
			// call can succeed.
			this.AgainRequestVideoAds();
			return false;
		}

        Debug.Log("正在播放广告 type " + this._type);
		bool played = false;
		AdModelData model = this.GetCacheData(this._type);
		if (null != model)
			played = model.ShowVideoAd();
		if (!played)
			this.AgainRequestVideoAds();

		Debug.Log("正在播放广告 played " + played);

        AdsUtils.PlayAds = true;
		return played;
	}

	private void		ReloadAds(bool rewarded)
	{
    }

    /// <summary>
    /// Only a Vungle model receives pause and resume; other models are not told.
    /// </summary>
    public void             onPause()
    {
        AdModelData vungleModel = this.GetCacheData(AdvertisersName.Vungle);
        if (vungleModel != null)
        {
            vungleModel.onPause();
        }
    }
    public void             onResume()
    {
        AdModelData vungleModel = this.GetCacheData(AdvertisersName.Vungle);
        if (vungleModel != null)
        {
            vungleModel.onResume();
        }
    }

    /// <summary>
    /// Re-requests only for the current type and does nothing when that type has no model.
    /// </summary>
    public void             AgainRequestVideoAds()
    {
        AdModelData model = this.GetCacheData(this._type);
        if (model == null)
        {
            return;
        }
        model.AgainRequestVideoAds();
    }

}
