/*
 * Builds the settings popup: a language dropdown, music and sound toggles, purchase restore,
 * subscription management, feedback mail and an editable restaurant name. OnInit wires every
 * control and fills the dropdown from the localizable config list, selecting the entry whose
 * FileName equals the current language. Editing the name locks the close buttons and app quit
 * until focus leaves the field. Both submit and focus-out pass the text through ModifiedName for
 * checking and saving. Changing language tears down windows, the guide layer and the common
 * package, swaps localization and font, then rebuilds them and reloads the "main" scene.
 */
using System.Collections.Generic;
using GameLib.NotificationCenter;
using UnityEngine;
using UnityEngine.SceneManagement;
using FairyGUI;
using SettingUI;
using Crosstales.BWF.Manager;
using CommonUI;

public class SettingWindow : PopupWindow<SettingMainNode>
{
    private BaseUISource _uiSource;
    /// <summary>
    /// Kept in the same order as the dropdown's items and values, so an index means the same
    /// language in all three.
    /// </summary>
    private List<LocalizableConfig> _languageList;
    

    public SettingWindow() : base()
    {
        _uiSource = new BaseUISource(true, "SettingUI");
        AddUISource(_uiSource);
        this.PackageName = "SettingUI";
        this.ResourceName = "SettingMainNode";
    }

    public override void Dispose()
    {
        _uiSource.RemovePackage();
        base.Dispose();
    }

    protected override void OnInit()
    {
        base.OnInit();

        mainNode.adapterNode.mainNode.languageBtn.onChanged.Add(LanguageBtnEvent);

        string _languageKey = Common.GetCurrentLanguage();
        _languageList = ConfigHandler<LocalizableDataHandler>.Instance.GetLanguageList();
        List<string> languageTitleList = new List<string>();
        List<string> languageFileNameList = new List<string>();
        int selectedIndex = 0;
        int index = 0;
        // Titles and file names are added in the same order so items and values share indexes;
        // with files en, fr, de and current language fr, selectedIndex ends at 1, and if none
        // matches it stays 0.
        foreach(LocalizableConfig _l in _languageList)
        {
            languageTitleList.Add(Common.LocalizedStringForKey(_l.Title));
            languageFileNameList.Add(_l.FileName);
            if(_l.FileName == _languageKey)
            {
                selectedIndex = index;
            }
            index ++;
        }

        mainNode.adapterNode.mainNode.languageBtn.items = languageTitleList.ToArray();
        mainNode.adapterNode.mainNode.languageBtn.values = languageFileNameList.ToArray();
        mainNode.adapterNode.mainNode.languageBtn.selectedIndex = selectedIndex;

        mainNode.adapterNode.mainNode.musicBtn.onClick.Add(MusicBtnEvent);
        mainNode.adapterNode.mainNode.soundBtn.onClick.Add(SoundEffectBtnEvent);
        // Sets both toggles from the stored switches before the user can touch them.
        ReloadGameVoiceView();

        mainNode.adapterNode.mainNode.restireBtn.onClick.Add(RestoreBtnEvent);
        mainNode.adapterNode.mainNode.cancelSubscriptionBtn.onClick.Add(CancelSubscriptionBtnEvent);

        mainNode.adapterNode.mainNode.supportBtn.onClick.Add(GotoFeedback);

        ReloadNameView();
        mainNode.adapterNode.mainNode.userNameNode.onClick.Add(UpdateNameEvent);

        mainNode.adapterNode.mainNode.userNameNode.userNameLabel.inputTextField.onSubmit.Add(onSubmitEvent);

        mainNode.adapterNode.mainNode.userNameNode.userNameLabel.onFocusOut.Add(onFocusOutEvent);

        mainNode.adapterNode.mainNode.userNameNode.visible = false;
        // The "ios" page is selected on iOS devices and the "android" page everywhere else.
        mainNode.adapterNode.mainNode.status.selectedPage = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android";
    }

    private void ReloadNameView()
    {
        string RestaurantName = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.restaurantName;
        mainNode.adapterNode.mainNode.userNameNode.userNameLabel.text = RestaurantName;
    }

    private void UpdateNameEvent()
    {
        // While editing, app quit and both close buttons are disabled so the popup cannot close
        // mid-edit; onFocusOutEvent turns them back on.
        CanAppQuit = false;
        mainNode.adapterNode.fullScreenCloseButton.touchable = false;
        mainNode.adapterNode.closeButton.touchable = false;
        
        mainNode.adapterNode.mainNode.userNameNode.userNameLabel.touchable = true;
        // The caret is placed after the last character of the current name before focus is
        // requested.
        mainNode.adapterNode.mainNode.userNameNode.userNameLabel.caretPosition = mainNode.adapterNode.mainNode.userNameNode.userNameLabel.text.Length;
        mainNode.adapterNode.mainNode.userNameNode.userNameLabel.RequestFocus();
    }

    private void onSubmitEvent(EventContext context)
    {
        ModifiedName(mainNode.adapterNode.mainNode.userNameNode.userNameLabel.text);
    }

    private void onFocusOutEvent(EventContext context)
    {
        CanAppQuit = true;
        mainNode.adapterNode.fullScreenCloseButton.touchable = true;
        mainNode.adapterNode.closeButton.touchable = true;
        ModifiedName(mainNode.adapterNode.mainNode.userNameNode.userNameLabel.text);
    }

    /// <summary>
    /// Empty or null names are ignored with no message. A name containing a filtered word, or whose
    /// StringConvert.GetUTF8Length exceeds 20, puts the saved name back in the label and shows the
    /// ILLEGAL_NAME notice. Otherwise the name is saved, the label and the education UI's name are
    /// refreshed, and a success notice is shown.
    /// </summary>
    private void ModifiedName(string name)
    {
        if(name == null || name == string.Empty)
        {
            return;
        }
        bool containsBadWord = BadWordManager.Contains(name, new string[0]);
        if(containsBadWord)
        {
            ReloadNameView();
            EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(ServerErrorCode.ILLEGAL_NAME);
        }
        else
        {
            int nameLength = StringConvert.GetUTF8Length(name);
            if (nameLength > 20 || nameLength <= 0)
            {
                ReloadNameView();
                EducationUI.EducationNode.Instance.showNoticeInformationNodeByErrorCode(ServerErrorCode.ILLEGAL_NAME);
            }
            else
            {
                DataHandler<UserBaseDataHandler>.Instance.UpdateRestaurantName(name);
                ReloadNameView();
                EducationUI.EducationNode.Instance.updateUserNameUI();
                EducationUI.EducationNode.Instance.showNoticeInformationNodeByString(Common.LocalizedStringForKey("modified successful!"));
            }
        }
    }

    private void LanguageBtnEvent()
    {
        // The dropdown's value is the selected entry's FileName, taken from the values array set
        // in OnInit.
        ChangeLanguage(mainNode.adapterNode.mainNode.languageBtn.value);
    }

    /// <summary>
    /// Every popup is hidden and the guide layer and common package are removed before the language
    /// switches. They are re-created only after localization, caches, modules and font reflect
    /// fileName, so they come back under the new language. The scene reload of "main" comes last.
    /// </summary>
    private void ChangeLanguage(string fileName)
    {
        SingletonData<PopupManager>.Instance.HideAllWindow();
        Global.Instance.RemoveGuideLayerNode();
        SingletonData<SettingManager>.Instance.RemoveCommonPackage();


        Common.SetCurrentLanguage(fileName);
        ConfigHandler<LocalizableDataHandler>.Instance.ReloadCurrentLocalizable();
        ConfigHandler<LocalizableDataHandler>.Instance.ReloadFairyLocalizable();
        SingletonData<CacheManager>.Instance.CleanLanguageCaches();

        ConfigHandler<ModuleManager>.Instance.ChangeLanguage();
        SingletonData<SettingManager>.Instance.SetDefaultFont(fileName);

        SingletonData<SettingManager>.Instance.AddCommonPackage();

        Global.Instance.CreateGuideLayerNode();

        SingletonData<PopupManager>.Instance.ReloadEducationScene("main");
    }

    private void MusicBtnEvent()
    {
        // Flips the stored music switch, applies it, refreshes both toggles, then asks to replay
        // the "EducationBGM" track under the new setting.
        bool isMusicOn = SoundManager.getMusicSwitchSetting();
        SoundManager.setMusicSwitchSetting(!isMusicOn);
        SoundManager.configMusic();
        ReloadGameVoiceView();
        SoundManager.replayMusicAfterSetting("EducationBGM");
    }

    private void SoundEffectBtnEvent()
    {
        bool isSoundEffectOn = SoundManager.getSFXSwitchSetting();
        SoundManager.setSFXSwitchSetting(!isSoundEffectOn);
        SoundManager.configSFX();
        // isSoundEffectOn holds the value from before the flip: if effects were on, they are now
        // off and FairyGUI sound is disabled, and the reverse when they were off.
        if(isSoundEffectOn)
        {
            GRoot.inst.DisableSound();
        }
        else
        {
            GRoot.inst.EnableSound();
        }
        ReloadGameVoiceView();
    }

    private void ReloadGameVoiceView()
    {
        bool isMusicOn = SoundManager.getMusicSwitchSetting();
        mainNode.adapterNode.mainNode.musicBtn.selected = isMusicOn;
        bool isSoundEffectOn = SoundManager.getSFXSwitchSetting();
        mainNode.adapterNode.mainNode.soundBtn.selected = isSoundEffectOn;
    }

    private void RestoreBtnEvent()
    {
        // When IAPManager reports no restore is needed, an alert with the "unsubscribedtips" text
        // is shown instead of starting a restore.
        if(SingletonData<GamePurchasing.IAPManager>.Instance.NeedRestoreButton())
        {
            SingletonData<GamePurchasing.IAPManager>.Instance.RestorePurchasedProducts(OnRestoredSubscription);
        }
        else
        {
            SimpleAlertWindow alert = new SimpleAlertWindow("", Common.LocalizedStringForKey("unsubscribedtips"));
            SingletonData<PopupManager>.Instance.ShowWindow(alert);
        }
    }

    /// <summary>
    /// The restore callback only logs; the success flag is not read here.
    /// </summary>
    private void OnRestoredSubscription(bool success)
    {
        Debug.Log("OnRestoredSubscription");
    }

    private void CancelSubscriptionBtnEvent()
    {
        // Opens the subscription management page through the store's URL scheme.
        Application.OpenURL("itms-apps://apps.apple.com/account/subscriptions");
    }

    private void GotoFeedback()
    {
        // The subject fills "{0} feedback" with the localized app name, and the signature fills
        // "version:{0}" with Application.version; the body is empty.
        string mailSubject = string.Format(Common.LocalizedStringForKey("{0} feedback"),Common.LocalizedStringForKey("AppName"));
        string mailBody = string.Empty;
        string mailSign = string.Format(Common.LocalizedStringForKey("version:{0}"), Application.version);
        SingletonData<GamePurchasing.IAPManager>.Instance.SendMail(mailSubject,mailBody,mailSign, Common.LocalizedStringForKey("OkTitle"),Common.LocalizedStringForKey("CancelTitle"),Common.LocalizedStringForKey("OkTitle"));
    }
}
