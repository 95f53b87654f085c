// Event delegates of the game. Each signature follows the handlers attached to it and the place
// that raises it.

// EducationData
public delegate void OnChangeResource(int resourceId);
public delegate void OnChangeUserData();
public delegate void OnCompleteUnlockPlateData();
public delegate void OnChangeMaxFoodId(int maxFoodId, bool popupWindow);
public delegate void OnChangeLevel(int level);
public delegate void OnPrepareAppearGourmet(GourmetConfig gourmetConfig);
public delegate void OnAppearGourmet(GourmetConfig gourmetConfig);
public delegate void OnDisappearGourmet(GourmetConfig gourmetConfig);
public delegate void OnUnlockChef(ChefData chefData);
public delegate void OnSelectChef();
public delegate void OnUpgradeChef(ChefData chefData);
public delegate void OnReloadEventStatus();
public delegate void OnUnlockEvent(int eventId);
public delegate void OnStartSubscription(ResourceMultipleData multipleData);
public delegate void OnStopSubscription(ResourceMultipleData multipleData);
public delegate void OnAreaChange(bool change);
public delegate void OnStageChange(int stage);
public delegate void OnUnlockSystem(string system, UnlockSystemData data);
public delegate void OnPrepareAppearFreeGemGift(FreeGemGiftConfig freeGemGiftConfig);
public delegate void OnAppearFreeGemGift(FreeGemGiftConfig freeGemGiftConfig);
public delegate void OnDisappearFreeGemGift(FreeGemGiftConfig freeGemGiftConfig);

// ResourceMultipleData (and EducationData, which passes them on)
public delegate void OnExpireChange(ResourceMultipleData multipleData);
public delegate void OnExpireOver(ResourceMultipleData multipleData);
/// <summary>
/// Raised on each interval of a timed boost. A handler sets success to false when the tick did
/// nothing.
/// </summary>
public delegate void OnExpireCallByInterval(ResourceMultipleData multipleData, ref bool success);

// EventData
public delegate void OnEventRefreshOver();
public delegate void OnEvenUnlockOver();
public delegate void OnEventRefreshUpdate();
public delegate void OnEventUnlockUpdate();

// MissionGroupData
public delegate void OnMissionStart();
public delegate void OnMissionStat();
public delegate void OnMissionUpdate();

// BossData (StageData.cs)
public delegate void OnBossReloadData();
public delegate void OnBossUnlockStart();
public delegate void OnBossUnlockOver();
public delegate void OnBossUnlockUpdate();

// StageData
public delegate void OnStageDataChangeStageSuccess(int nextStage);

// ChefUseSkillData
public delegate void OnChefUseSkillLockOver(ChefData chefData);
public delegate void OnChefUseSkillRefreshOver(ChefData chefData);
public delegate void OnChefUseSkillUnlockOver(ChefData chefData);
public delegate void OnChefUseSkillRefreshUpdate();
public delegate void OnChefUseSkillUnlockUpdate();

// TurntableData
public delegate void OnTurntableRefreshUpdate();
public delegate void OnTurntableRefreshOver();
public delegate void OnTurntableGetBigReward(TurntableBigRewardConfig config);

// Windows and Global
public delegate void AlertWindowOkEvent();
/// <summary>
/// Run by PopupWindow.CloseWindowDoEvent once the window has left the stage.
/// </summary>
public delegate void OnRemovedFromStageEvent();
public delegate void OnApplicationFocusDelegate(bool focus);
