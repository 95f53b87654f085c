/*
 * Offers to replace a food purchase with its upgraded version, bought either by watching a reward
 * ad or by paying gems. The upgraded id comes from mainData.GetUpgradeFoodId(). OnInit fills both
 * foods into the view and subscribes to two ad notifications. The gem path buys at once. The ad
 * path waits for "PlayRewardAdResult", and playAdResult then makes the same UpgradeBuyFood call.
 * Both paths end on status page 1. _isPlayAd is shared by every path: if the window closes while
 * it is still false, it buys the original food at the plain price instead.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using Spine.Unity;
using UnityEngine;

public class AdUpgradeFoodWindow : PopupWindow<AdUpgradeFoodUI.AdUpgradeFoodMainNode>
{
    /// <summary>
    /// Holds the "AdUpgradeFoodUI" package source; it is added in the constructor and its package
    /// is removed in Dispose.
    /// </summary>
    private BaseUISource _uiSource;
    //原始食物ID
    private int _buyFoodId;
    //升阶后食物ID
    private int _upgradeId;

    /// <summary>
    /// Set once an ad is requested or the gems are paid, so closing skips the fallback plain purchase.
    /// </summary>
    private bool _isPlayAd = false;

    public AdUpgradeFoodWindow(int foodId)
    {
        this._uiSource = new BaseUISource(true, new string[]
        {
            "AdUpgradeFoodUI"
        }, null);
        AddUISource(this._uiSource);
        PackageName = "AdUpgradeFoodUI";
        ResourceName = "AdUpgradeFoodMainNode";
        _buyFoodId = foodId;
        // The upgrade target is read from mainData once, at construction, and is not derived from
        // foodId here.
        _upgradeId = EducationUI.EducationNode.Instance.mainData.GetUpgradeFoodId();
        BackgroundAlpha = 0;
        CanShowTopResource = true;
    }

    public override void Dispose()
    {
        this._uiSource.RemovePackage();
        // Removes both registrations made at the end of OnInit, so a disposed window no longer
        // reacts to ad results or retries.
        NotificationCenter.Default.RemoveRegister("PlayRewardAdResult", this);
        NotificationCenter.Default.RemoveRegister("AgainRequestRewardSuccess", this);
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        // Page 0 is the offer state; the gem and ad paths both switch to page 1 once they have
        // handled a result.
        mainNode.adapterNode.status.selectedIndex = 0;
        mainNode.adapterNode.gemBtn.onClick.Add(gemBtnEvent);
        mainNode.adapterNode.adBtn.onClick.Add(adBtnEvent);
        reloadAdsBtnStatus();
        reloadGemBtnStatus();

        SkeletonAnimation foodEffect =
            SkeletonAnimation_Init.getSkeletonAnimationGGraph("eft_ui_411", 2f, mainNode.adapterNode.foodEffectGraph);
        foodEffect.setAnimation("ui2", true, 0, 0f);
        
        //原始食物
        FoodUIData buyFoodUIData = EducationUI.EducationNode.Instance.mainData.getFoodUIData(_buyFoodId);
        //升级后食物
        FoodUIData upgradeFoodUIData = EducationUI.EducationNode.Instance.mainData.getFoodUIData(_upgradeId);
        mainNode.adapterNode.upgradeFoodIcon.url = upgradeFoodUIData.objectConfig.FullUrl;
        mainNode.adapterNode.upgradeFoodNameLabel.text = upgradeFoodUIData.name;
        mainNode.adapterNode.upgradeLevelLabel.text = string.Format(Common.LocalizedStringForKey("Lv.{0}"), upgradeFoodUIData.idString);
        //赋值属性并赋值
        mainNode.adapterNode.attributeNode.coutLabel.text = ObjectConvert.toMPString(upgradeFoodUIData.output) + "/" + ConfigHandler<LocalizableDataHandler>.Instance.TimeUnitS;
        mainNode.adapterNode.foodIcon.url = buyFoodUIData.objectConfig.FullUrl;
        mainNode.adapterNode.foodNameLabel.text = buyFoodUIData.name;
        mainNode.adapterNode.foodLevelLabel.text = string.Format(Common.LocalizedStringForKey("Lv.{0}"), buyFoodUIData.idString);
        // Registration comes after the view is filled, because the handlers write into the same
        // mainNode.
        NotificationCenter.Default.Register("PlayRewardAdResult", this, playAdResult);
        NotificationCenter.Default.Register("AgainRequestRewardSuccess", this, againRequestRewardSuccess);
    }

    /// <summary>
    /// A retry notification replays adBtnEvent, which requests the video ad again; _isPlayAd is
    /// already true, so closing still skips the plain purchase.
    /// </summary>
    private void againRequestRewardSuccess(NotificationMessage msg)
    {
        adBtnEvent();
    }
    
    #region event

    /// <summary>
    /// 立即购买
    /// </summary>
    private void gemBtnEvent()
    {
        //检测砖石够不够
        var buyCondition = EducationUI.EducationNode.Instance.mainData.checkGemEnough(
            DataHandler<AdsDataHandler>.Instance.UpgradeCostKeyCount.Count);
        // Without enough gems, the shop opens and the method returns before _isPlayAd is set or
        // the page changes, so a later close still buys the original food.
        if (buyCondition == false)
        {
            EducationUI.EducationNode.Instance.shopProductEvent();
            return;
        }

        // The amount charged is the same UpgradeCostKeyCount.Count that was checked above and that
        // reloadGemBtnStatus shows on the button.
        EducationUI.EducationNode.Instance.mainData.costGem(DataHandler<AdsDataHandler>
            .Instance.UpgradeCostKeyCount.Count);
        // Set before the purchase call so that closing afterwards cannot also buy the original
        // food.
        _isPlayAd = true;
        var errorCode = EducationUI.EducationNode.Instance.UpgradeBuyFood(_buyFoodId, _upgradeId);
        // The notice is shown for every error code, OK included; the buy-plants mission is counted
        // only on OK.
        EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(errorCode);
        if (errorCode == ServerErrorCode.OK)
        {
            if (EducationUI.EducationNode.Instance != null)
            {
                EducationUI.EducationNode.Instance.mainData.statBuyPlantsMission();
            }
        }

        // Moves to the result page whatever error code the purchase returned.
        mainNode.adapterNode.status.selectedIndex = 1;
    }

    /// <summary>
    /// 点击广告按钮
    /// </summary>
    private void adBtnEvent()
    {
        // The flag is set when the ad is requested, not when it succeeds, so closing after a
        // failed or skipped ad still skips the plain purchase.
        _isPlayAd = true;
        // The outcome arrives later through the "PlayRewardAdResult" notification, which is
        // handled by playAdResult.
        RewardAdsManager.Instance.ShowVideoAd();
        GameSDK.ChannelManager.Instance.TrackingClickButton
            (DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, "ad_shop_upgrade_click", educationData.currentMaxId);
    }

    private void playAdResult(NotificationMessage msg)
    {
        // A missing or unconvertible payload falls back to false and counts as a failed ad.
        var isSuccess = ObjectConvert.toBool(msg.UserInfo, false);
        if (isSuccess)
        {
            //播放广告成功自动升阶购买
            var errorCode =
                EducationUI.EducationNode.Instance.UpgradeBuyFood(_buyFoodId, _upgradeId);
            EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(errorCode);
            if (errorCode == ServerErrorCode.OK)
            {
                if (EducationUI.EducationNode.Instance != null)
                {
                    EducationUI.EducationNode.Instance.mainData.statBuyPlantsMission();
                }
            }

            // Tracking runs only after a successful ad, whatever error code the upgrade purchase
            // returned.
            RewardAdsManager.TrackingAds(EducationUI.EducationNode.Instance.mainData.currentEventData.id,
                "upgrade_dish_after_buy");
        }

        // Page 1 is shown even when the ad failed, and no purchase is made in that case.
        mainNode.adapterNode.status.selectedIndex = 1;
    }

    /// <summary>
    /// Keeps the ad button clickable whatever the ad's availability; the optional message is
    /// ignored.
    /// </summary>
    private void reloadAdsBtnStatus(NotificationMessage msg = null)
    {
        //无论广告是否休想，都一直可点击
        mainNode.adapterNode.adBtn.touchable = true;
    }

    private void reloadGemBtnStatus()
    {
        mainNode.adapterNode.gemBtn.title = DataHandler<AdsDataHandler>
            .Instance.UpgradeCostKeyCount.Count.ToString();
    }

    /// <summary>
    /// Closing buys the original food at the plain price only if neither an ad was requested nor
    /// gems were paid; after that it always closes through the base class.
    /// </summary>
    public override void CloseBtnEvent()
    {
        if (_isPlayAd == false)
        {
            //取消广告的结果
            var errorCode = EducationUI.EducationNode.Instance.buyFood(_buyFoodId, FoodSource.Buy);
            if (errorCode == ServerErrorCode.OK)
            {
                if (EducationUI.EducationNode.Instance != null)
                {
                    EducationUI.EducationNode.Instance.mainData.statBuyPlantsMission();
                }
            }

            EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(errorCode);
        }

        base.CloseBtnEvent();
    }

    #endregion
}
