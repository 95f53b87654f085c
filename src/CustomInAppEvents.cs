/// <summary>
/// Collects the string constants used for in-app analytics: event names first, then parameter keys,
/// then parameter values. The values cover button names, ad type and currency, social network, ad
/// scene, sharing and invite sources, and guide begin and end markers. Being const, each string is
/// embedded at compile time in the code that uses it, so changing a value changes the name that the
/// event is reported under.
/// </summary>
public class CustomInAppEvents
{
	public const string CLICK_BUTTON = "af_click_button";
	public const string ALIVE_TIME = "af_alive_time";
	public const string EVENT_LEVEL_ACHIEVED = "af_event_level_achieved";
	public const string SCREEN_VIEW = "screen_view";
    public const string AD_VIEW = "af_ad_view";
	public const string POPUP = "af_popup";
	public const string SUBSCRIBE = "af_subscribe";
	public const string BINDING = "af_binding";
	public const string STAGE_PROGRESS = "af_stage_progress";
	public const string SHOP_BUY_FOOD = "af_shop_buy_food";
	public const string COMPOUNDFOOD = "af_compound_food";
	public const string CLICK_TAP_BUTTON = "af_click_tap_button";
	public const string UNLOCK_CHEF = "af_unlock_chef";
	public const string UPGRADE_CHEF = "af_upgrade_chef";
	public const string TRACKSCENE = "af_track_scene";

	public const string BUTTON_NAME = "af_button_name";
	public const string TIME = "af_time";
    public const string EVENT_ID = "af_event_id";
    public const string SCREEN_NAME = "screen_name";
    public const string AD_TYPE = "af_adrev_ad_type";
    public const string AD_SCENE = "af_ad_scene";
    public const string VIEW = "af_view";
	public const string IS_FREE_TRIAL = "af_is_free_trial";
	public const string SOCIAL_TYPE = "af_social_type";
	public const string STAGE = "af_stage";
	public const string WAVE = "af_wave";
	public const string FOOD_ID = "af_food_id";
	public const string COUNT = "af_count";
	public const string CHEF_ID = "af_chef_id";
	public const string SCENE = "af_scene";

	public const string START_TRIAL_BUTTON = "start_trial";
	public const string QUICK_BUY_BUTTON = "quick_buy";
	public const string MENU_CLICK_BUTTON = "menu_click";
	public const string STARTERCHEFPACK_CLICK_BUTTON = "starterchefpack_click";
	public const string ADVANCEDCHEFPACK_CLICK_BUTTON = "advancedchefpack_click";
    public const string Ad_OFFLINE_CLICK_BUTTON = "ad_offline_click";
    public const string Ad_GOURMET_PLATE_CLICK_BUTTON = "ad_gourmet_plate_click";
    public const string Ad_GOURMET_MULTIPLE_CLICK_BUTTON = "ad_gourmet_multiple_click";
    public const string Ad_GOURMET_GOLD_CLICK_BUTTON = "ad_gourmet_gold_click";
    public const string Ad_GOURMET_AUTOATTACK_CLICK_BUTTON = "ad_gourmet_autoattack_click";
    public const string Ad_GOURMET_PRODUCE_CLICK_BUTTON = "ad_gourmet_produce_click";
    public const string Ad_SHOP_FREE_CLICK_BUTTON = "ad_shop_free_click";
    public const string Ad_SHOP_UPGRADE_CLICK_BUTTON = "ad_shop_upgrade_click";
    public const string Ad_SPEED_MULTIPLE_CLICK_BUTTON = "ad_speed_multiple_click";
    public const string Ad_TURNTABLE_CLICK_BUTTON = "ad_turntable_click";
    public const string Ad_GOURMET_FREEGEMGIFT_CLICK_BUTTON = "ad_gourmet_freeGemGift_click";

    public const string AD_REWARDED_VIDEO = "rewarded_video";
    public const string AD_USD = "USD";
    
    public const string SOCIAL_FACEBOOK = "facebook";
    public const string SOCIAL_WEIXIN = "weixin";

    public const string SCENE_OFFLINE_EARNINGS = "offline_earnings";
    public const string SCENE_INTERNET_STAR_PLATE = "internet_star_plate";
    public const string SCENE_INTERNET_STAR_2X = "internet_star_2x";
    public const string SCENE_INTERNET_STAR_GOLD = "internet_star_gold";
    public const string SCENE_INTERNET_STAR_AUTOATTACK = "internet_star_autoattack";
    public const string SCENE_INTERNET_STAR_PRODUCE = "internet_star_produce";
    public const string SCENE_BUY_DISH = "buy_dish";
    public const string SCENE_UPGRADE_DISH_AFTER_BUY = "upgrade_dish_after_buy";
    public const string SCENE_SPEED_UP_WAITRESS = "speed_up_waitress";
    public const string SCENE_TURNTABLE = "turntable";
    public const string SCENE_FREE_GEM_GIFT = "get_free_gem_gift";


    public const string SHARE_NEW_FOOD = "share_new_food";
    
    public const string MAIN_SCENE_INVITE_FRIEND = "main_scene_invite_friend";
    public const string CHEF_LIST_INVITE_FRIEND = "chef_list_invite_friend";

    public const string GUIDE8_BEGIN = "guide8_begin";
    public const string GUIDE8_END = "guide8_end";
    public const string GUIDE11_BEGIN = "guide11_begin";
    public const string GUIDE11_END = "guide11_end";
    public const string GUIDE12_BEGIN = "guide12_begin";
    public const string GUIDE12_END = "guide12_end";
}
