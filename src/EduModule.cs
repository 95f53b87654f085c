/*
 * Groups three sets of string keys: module names, scene names and notification names. Each is a
 * plain const string, so any lookup or comparison by these keys depends on the exact,
 * case-sensitive values here.
 */
using UnityEngine;
using FairyGUI;


/// <summary>
/// Module keys are lowerCamelCase words such as facebookAddition and freeGemGift, so a caller must
/// match their casing exactly.
/// </summary>
public class EduModule
{
    public const string User = "user";
    public const string UnlockSystem = "unlockSystem";
    public const string Resource = "resource";
    public const string Plate = "plate";
    public const string Food = "food";
    public const string Guide = "guide";
    public const string Speedup = "speedup";
    public const string Offline = "offline";
    public const string Chef = "chef";
    public const string Shop = "shop";
    public const string Subscription = "subscription";
    public const string Gourmet = "gourmet";
    public const string FacebookAddition = "facebookAddition";
    public const string Event = "event";
    public const string Collect = "collect";
    public const string Newspaper = "newspaper";
    public const string Ads = "ads";
    public const string Stat = "stat";
    public const string TimeProp = "timeProp";
    public const string Turntable = "turntable";
    public const string Stage = "stage";
    public const string Area = "area";
    public const string FreeGemGift = "freeGemGift";
    public const string Mission = "mission";
}



/// <summary>
/// Only two scene keys are defined here: main and event.
/// </summary>
public class EduScene
{
    public const string Main = "main";
    public const string Event = "event";
}


/// <summary>
/// Each value equals its constant's identifier, which keeps the posted string and the symbol in
/// step when searching for uses.
/// </summary>
public class EducationNotification
{
    public const string QuickBuyNotification = "QuickBuyNotification";
    public const string SpeedBtnNotification = "SpeedBtnNotification";
    public const string ShopBtnNotification = "ShopBtnNotification";
    public const string FoodCompoundSuccessNotification = "FoodCompoundSuccessNotification";
    public const string FoodStartDragNotification = "FoodStartDragNotification";
    public const string FoodStopDragNotification = "FoodStopDragNotification";
    public const string FoodStartCircleNotification = "FoodStartCircleNotification";
    public const string FoodStartStayNotification = "FoodStartStayNotification";
    public const string FoodGetCirleOutputNotification = "FoodGetCirleOutputNotification";
    public const string FoodActivatePrepareOverNotification = "FoodActivatePrepareOverNotification";
    public const string FoodActivateStayNotification = "FoodActivateStayNotification";
    public const string FoodTouchActivateStayNotification = "FoodTouchActivateStayNotification";
    public const string FoodTouchAttackNotification = "FoodTouchAttackNotification";
    public const string PropWindowTapGemNotification = "PropWindowTapGemNotification";
    public const string ShopWindowTapChefGemNotification = "ShopWindowTapChefGemNotification";
    public const string ShopWindowBuyFoodSuccessNotification = "ShopWindowBuyFoodSuccessNotification";
    public const string ShopWindowBuyChefSuccessNotification = "ShopWindowBuyChefSuccessNotification";
    public const string ShopWindowBuyChefFailNotification = "ShopWindowBuyChefFailNotification";
    public const string GoEventSceneNotification = "GoEventSceneNotification";
    public const string GoEventWindowNotification = "GoEventWindowNotification";
    public const string TurntableBtnNotification = "TurntableBtnNotification";
    public const string TurntableWindowTapGemNotification = "TurntableWindowTapGemNotification";
    public const string TabBtnTouchNotification = "TabBtnTouchNotification";
    public const string BossStayActionNotification = "BossStayActionNotification";
    public const string ResourceGoldReloadNotification = "ResourceGoldReloadNotification";
    public const string MissionBtnTouchNotification = "MissionBtnTouchNotification";
}
