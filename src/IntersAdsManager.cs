/*
 * Interstitial ad manager configured with only the test model, plus a time counter that a
 * repeating one-second timer increments; MoPub shows reset it to zero.
 */
using UnityEngine;
using GameDesign;
using FairyGUI;

public class IntersAdsManager : AdsManager<IntersAdsManager>
{
	public float time = 0;
	#region override functions
	protected override string 		defaultType
	{
		get
		{
			return AdvertisersName.Test;
		}
	}
	protected override string[]		adsKeys
	{
		get
		{
			return new string[] {
				AdvertisersName.Test
			};
		}
	}

	public override bool		HasVideoAd
	{
		get
		{
			return base.HasVideoAd;
		}
	}

	protected override void OnInit()
	{
		base.OnInit();

		Timers.inst.Add(1.0f, -1, this.updateTime);
    }

    private void updateTime(object param = null)
    {
        this.time++;
    }
	#endregion
}
