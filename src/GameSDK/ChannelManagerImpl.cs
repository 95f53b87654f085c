namespace GameSDK 
{
    using System;
    using System.Collections.Generic;

    using Firebase;
    using Firebase.Analytics;

    using UnityEngine;
    using UnityEngine.Purchasing;

    using DataProvider;
    using DataConfigs;

    using Facebook.Unity;

    public class ChannelManagerImpl : ChannelManager 
    {
        /// <summary>
        /// appsflyer分析 
        /// </summary>
        private static string IOS_APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";
        /// <summary>
        /// appsflyer分析 
        /// </summary>
        private static string ANDROID_APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

public ChannelManagerImpl()
        {
        }

        public override string[] GetSupportedThirdType()
        {
            return new[] { "facebook" };
        }

        /// <summary>
        /// 初始化APPSFLYER统计分析
        /// </summary>
        public override void InitAppsflyer()
        {
#if UNITY_IOS
    string appsFlyerKey = IOS_APPSFLYER_DEV_KEY;
#else
            string appsFlyerKey = ANDROID_APPSFLYER_DEV_KEY;
#endif
            //1.设置appsFlyerKey
            AppsFlyer.setAppsFlyerKey(appsFlyerKey);
            //2.isDebug,true表示测试阶段，打印log日志
            AppsFlyer.setIsDebug(!CommonConfig.IsProduction());
            //3.AppId
            AppsFlyer.setAppID("com.brinefen.mergegarden");
            //4.init SDK
            AppsFlyer.init(appsFlyerKey, "AppsFlyerTrackerCallbacks");
            AppsFlyer.setCollectAndroidID(false);
            AppsFlyer.setCollectIMEI(false);
        }

        /// <summary>
        /// 初始化统计SDK
        /// </summary>
        public override void InitStatSDK()
        {
            if (ChannelManager.isStatSDKStarted)
            {
                return;
            }

            InitFirebaseAnalytics();
        }

        /// <summary>
        /// 初始化或激活账号SDK
        /// </summary>
        public override void InitOrActiviteAccountSDK()
        {
            DataHandler<FacebookManager>.Instance.InitOrActivate();
        }

        /// <summary>
        /// 弹出登录
        /// </summary>
        public override void Login(int platform = 0)
        {
            DataHandler<FacebookManager>.Instance.Login(false);
        }

        public override void OnLoginSuccessful(string param)
        {
            Debug.Log("login successful " + param);
        }

        public override void OnLoginFail(string param)
        {
            Debug.Log("login fail " + param);
        }

        /// <summary>
        /// 角色上报信息
        /// </summary>
        /// <param name="service">服(区服)</param>
        /// <param name="role">角色名</param>
        /// <param name="grade">等级</param>
        public override void SendRoleInfo(string service, string role, string grade)
        {
        }

        public override void OnSendRoleInfoSuccessful(string param)
        {
            Debug.Log("sendRoleInfo successful " + param);
        }
        public override void OnSendRoleInfoFail(string param)
        {
            Debug.Log("sendRoleInfo fail " + param);
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="amount">金额(单位:分)</param>
        public override void Pay(string amount, string productName)
        {
        }

        public override void OnPaySuccessful(string param)
        {
            Debug.Log("doPay successful " + param);
        }
        public override void OnPayFail(string param)
        {
            Debug.Log("doPay fail " + param);
        }
        public override void OnPayCancel(string param)
        {
            Debug.Log("doPay cancel " + param);
        }

        /// <summary>
        /// 跟踪玩家活跃时长
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="time"></param>
        /// <param name="level"></param>
        public override void TrackingAliveTime(string userId, float time, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_alive_time";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_time", time.ToString());
            eventValues.Add("af_level", ObjectConvert.toString(level));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.Parameter[] parameters = {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter("af_time", time),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level)
            };
            FirebaseAnalytics.LogEvent("af_alive_time", parameters);
        }

        /// <summary>
        /// 跟踪按钮点击事件
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="buttonName"></param>
        /// <param name="level"></param>
        public override void TrackingClickButton(string userId, string buttonName, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_click_button";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_button_name", buttonName);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.Parameter[] parameters = {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter("af_button_name", buttonName),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level)
            };
            FirebaseAnalytics.LogEvent("af_click_button", parameters);
        }

        /// <summary>
        /// 跟踪打开的弹窗
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="view">视图</param>
        public override void TrackingPopupWindow(string userId, string view)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_popup";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_view", view);
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.Parameter[] parameters = {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter("af_view", view),
            };
            FirebaseAnalytics.LogEvent("af_popup", parameters);
        }

        /// <summary>
        /// 跟踪关卡事件
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="level"></param>
        public override void TrackingLevelAchievedEvent(string userId, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_level_achieved";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLevelUp, new Firebase.Analytics.Parameter[]{
                    new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                    new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level),
            });


            // FB
            Dictionary<string, object> fbEventValues = new Dictionary<string, object>();
            fbEventValues["fb_level"] = level;
            FB.LogAppEvent("fb_mobile_level_achieved", parameters: fbEventValues);
        }

        /// <summary>
        /// 跟踪命中事件
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="level"></param>
        /// <param name="eventId"></param>
        public override void TrackingEventLevelAchievedEvent(string userId, int level, int eventId)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_event_level_achieved";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            eventValues.Add("af_event_id", ObjectConvert.toString(eventId));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_event_level_achieved", new Firebase.Analytics.Parameter[]{
                    new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                    new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level),
                    new Firebase.Analytics.Parameter("af_event_id", eventId)
            });


            // FB
            Dictionary<string, object> fbEventValues = new Dictionary<string, object>();
            fbEventValues["fb_level"] = level;
            fbEventValues["af_event_id"] = eventId;
            FB.LogAppEvent("af_event_level_achieved", parameters: fbEventValues);
        }

        /// <summary>
        /// 跟踪合成事件
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="level"></param>
        public override void TrackingCompoundFood(string userId, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }
            // AF
            string eventName = "af_compound_food";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.Parameter[] parameters = {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level)
            };
            FirebaseAnalytics.LogEvent("af_compound_food", parameters);
        }

        /// <summary>
        /// 跟踪进入场景界面
        /// </summary>
        /// <param name="screenName">场景名字</param>
        public override void TrackingScreenView(string screenName)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "screen_view";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("screen_name", screenName);
            AppsFlyer.trackRichEvent(eventName, eventValues);

            // Firebase
            FirebaseAnalytics.SetCurrentScreen(screenName, screenName);
        }

        /// <summary>
        /// 跟踪广告播放
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="adType"></param>
        /// <param name="currency"></param>
        /// <param name="eventId"></param>
        /// <param name="adScene"></param>
        public override void TrackingAdView(string userId, string adType, string currency, int eventId, string adScene)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_ad_view";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_adrev_ad_type", adType);
            eventValues.Add("af_currency", currency);
            eventValues.Add("af_event_id", ObjectConvert.toString(eventId));
            eventValues.Add("af_ad_scene", adScene);
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_ad_view", new Firebase.Analytics.Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter("af_adrev_ad_type", adType),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterCurrency, currency),
                new Firebase.Analytics.Parameter("af_event_id", eventId),
                new Firebase.Analytics.Parameter("af_ad_scene", adScene)
            });
        }

        /// <summary>
        /// 跟踪账号绑定
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="socialType">第三方登录账号类型</param>
        public override void TrackingBinding(string userId, string socialType)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_binding";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_social_type", socialType);
            AppsFlyer.trackRichEvent(eventName, eventValues);

            FirebaseAnalytics.LogEvent("af_binding", new Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter("af_social_type", socialType)
            });
        }

        /// <summary>
        /// 跟踪分享
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="description"></param>
        /// <param name="itemId"></param>
        public override void TrackingShare(string userId, string description, int itemId = 0)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_share";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_description", description);
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventShare, new Firebase.Analytics.Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterContentType, description),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterItemId, itemId)
            });
        }

        /// <summary>
        /// 跟踪购买事件
        /// </summary>
        /// <param name="data"></param>
        public override void TrackingPurchaseEvent(GamePurchasing.IAPData data)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_purchase";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_content_id", data.storeProductID);
            eventValues.Add("af_receipt_id", data.transactionID);
            eventValues.Add("af_revenue", data.price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            eventValues.Add("af_currency", data.currency);
            AppsFlyer.trackRichEvent(eventName, eventValues);
        }

        /// <summary>
        /// 跟踪订阅事件
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="data"></param>
        /// <param name="level"></param>
        public override void TrackingSubscription(string userId, GamePurchasing.IAPData data, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            bool freeTrial = (data.isFreeTrial == Result.True);

            // AF
            string eventName = "af_subscribe";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_revenue", data.price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            eventValues.Add("af_currency", data.currency);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            eventValues.Add("af_is_free_trial", ObjectConvert.toString(freeTrial));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_subscribe", new Parameter[]{
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterValue, data.price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterCurrency, data.currency),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level),
                new Firebase.Analytics.Parameter("af_is_free_trial", ObjectConvert.toString(freeTrial)),
            });
        }

        /// <summary>
        /// 跟踪留存事件
        /// </summary>
        /// <param name="userId"></param>
        public override void TrackingRetentionEvent(string userId)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            AppsFlyer.setCustomerUserID(userId);

            FirebaseAnalytics.SetUserId(userId);
        }

        /// <summary>
        /// 跟踪进度完成情况
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="stage">章节</param>
        /// <param name="wave">小节</param>
        public override void TrackingStageProgress(string userId, int stage, int wave)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_stage_progress";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_stage", ObjectConvert.toString(stage));
            eventValues.Add("af_wave", ObjectConvert.toString(wave));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_stage_progress", new Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter("af_stage", stage),
                new Firebase.Analytics.Parameter("af_wave", wave)
            });

            // FB
            Dictionary<string, object> fbEventValues = new Dictionary<string, object>();
            fbEventValues["af_stage"] = stage;
            fbEventValues["af_wave"] = wave;
            FB.LogAppEvent("af_stage_progress", parameters: fbEventValues);
        }

        /// <summary>
        /// 跟踪商店购买事件
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="level"></param>
        /// <param name="foodId"></param>
        public override void TrackingShopBuy(string userId, int level, int foodId)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_shop_buy_food";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            eventValues.Add("af_food_id", ObjectConvert.toString(foodId));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_shop_buy_food", new Firebase.Analytics.Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level),
                new Firebase.Analytics.Parameter("af_food_id", foodId)
            });

            // FB
            Dictionary<string, object> fbEventValues = new Dictionary<string, object>();
            fbEventValues["fb_level"] = level;
            fbEventValues["af_food_id"] = foodId;
            FB.LogAppEvent("af_shop_buy_food", parameters: fbEventValues);
        }

        /// <summary>
        /// 跟踪点按图标次数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="count">次数</param>
        /// <param name="level"></param>
        public override void TrackingClickTapButton(string userId, int count, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_click_tap_button";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            eventValues.Add("af_count", ObjectConvert.toString(count));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_click_tap_button", new Parameter[] {
                    new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                        new Firebase.Analytics.Parameter("af_count", count),
                        new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level),
            });

            // FB
            Dictionary<string, object> fbEventValues = new Dictionary<string, object>();
            fbEventValues["af_count"] = count;
            fbEventValues["fb_level"] = level;
            FB.LogAppEvent("af_click_tap_button", parameters: fbEventValues);
        }

        /// <summary>
        /// 跟踪解锁新厨师
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="id"></param>
        /// <param name="level"></param>
        public override void TrackingUnlockChef(string userId, int id, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_unlock_chef";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            eventValues.Add("af_chef_id", ObjectConvert.toString(id));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_unlock_chef", new Firebase.Analytics.Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level),
                new Firebase.Analytics.Parameter("af_chef_id", id)
            });

            // FB
            Dictionary<string, object> fbEventValues = new Dictionary<string, object>();
            fbEventValues["af_chef_id"] = id;
            fbEventValues["fb_level"] = level;
            FB.LogAppEvent("af_unlock_chef", parameters: fbEventValues);
        }

        /// <summary>
        /// 跟踪升级解锁新厨师
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="id"></param>
        /// <param name="level"></param>
        public override void TrackingUpgradeChef(string userId, int id, int level)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_upgrade_chef";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_level", ObjectConvert.toString(level));
            eventValues.Add("af_chef_id", ObjectConvert.toString(id));
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_upgrade_chef", new Firebase.Analytics.Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterLevel, level),
                new Firebase.Analytics.Parameter("af_chef_id", id)
            });

            // FB
            Dictionary<string, object> fbEventValues = new Dictionary<string, object>();
            fbEventValues["af_chef_id"] = id;
            fbEventValues["fb_level"] = level;
            FB.LogAppEvent("af_upgrade_chef", parameters: fbEventValues);
        }

        public override void TrackingScene(string userId, string scene)
        {
            if (!ChannelManager.isStatSDKStarted)
            {
                return;
            }

            // AF
            string eventName = "af_track_scene";
            Dictionary<string, string> eventValues = new Dictionary<string, string>();
            eventValues.Add("af_customer_user_id", userId);
            eventValues.Add("af_scene", scene);
            AppsFlyer.trackRichEvent(eventName, eventValues);

            Firebase.Analytics.FirebaseAnalytics.LogEvent("af_track_scene", new Firebase.Analytics.Parameter[] {
                new Firebase.Analytics.Parameter("af_customer_user_id", userId),
                new Firebase.Analytics.Parameter("af_scene", scene)
            });
        }

        /// <summary>
        /// 初始化Firebase
        /// </summary>
        void InitFirebaseAnalytics()
        {
            Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
            {
                var dependencyStatus = task.Result;

                ChannelManager.isStatSDKStarted = true;

                if (dependencyStatus == DependencyStatus.Available)
                {
                    Firebase.FirebaseApp.LogLevel = Firebase.LogLevel.Error;
                }
                else
                {
                    Debug.LogError(System.String.Format(
                      "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                }
            });
        }
    }
}
