/*
 * Holds shop product configs keyed by ProductId along with per-product purchase data. It relays
 * successful purchase responses as a BuyProductResult notification carrying the product's config.
 * The "PurchaseResult" listener is registered in OnInit and removed in the finalizer. Loading user
 * data restores the saved "data" list, then adds a config-built entry for every configured product
 * that lacks one, and cacheUserData rewrites the list. Product queries filter on visibility plus
 * either type or product identifier.
 */
using System;
using GameHTTP;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// GetShopProducts and GetConfigData compare a passed type string against each config's Type.
/// </summary>
public class ShopProductType
{
    public const string vip = "vip";
    public const string gem = "resourceGem";
    public const string removeAds = "removeAds";
    public const string giftPack = "giftPack";
    public const string piggyBank = "piggyBank";
}

public class ShopProductId
{
    /// <summary>
    /// 订阅
    /// </summary>
    public const int Subscription = 1;
    public const int RemoveAds = 2;
}

public class ShopNotification
{
    /// <summary>
    /// 购买商品请求响应
    /// </summary>
    public const string BuyProductResult = "BuyProductResult";
}

sealed class ShopDataHandler : DataHandler<ShopDataHandler>
{
    /*协议模块*/
    public const string WebSocketModuleShopProduct = "Shop";
    public const string WebSocketActionBuyProduct = "buyProduct";

    private Dictionary<int, ShopProductConfig> shopProductConfigs;
    public Dictionary<int, ShopProductData> shopProductDatas;
    
    ~ShopDataHandler()
    {
        GameLib.NotificationCenter.NotificationCenter.Default.RemoveRegister("PurchaseResult", this, null);
    }

    protected override void OnInit()
    {
        _configRelativeURL = "shop.json";
        _tableName = "shop";
        
        GameLib.NotificationCenter.NotificationCenter.Default.Register("PurchaseResult", this, msg =>
        {
            // Responses whose code is not OK are dropped without posting anything.
            var ret = msg.UserInfo as HTTPMessage;
            if (ret.ErrorCode != HTTPMessage.Code.OK)
                return;
        
            // The product id travels as the request's userData, so the sender must set it there.
            // An id with no config posts a null config.
            var request = msg.Source as HTTPRequest;
            var productId = request.userData.toInt();
            var config = GetConfigData(productId);
            
            GameLib.NotificationCenter.NotificationCenter.Default.Post(ShopNotification.BuyProductResult, ret, config, false);
        });
        shopProductConfigs = new Dictionary<int, ShopProductConfig>();
        shopProductDatas = new Dictionary<int, ShopProductData>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        shopProductConfigs.Clear();
        Dictionary<string, object> configs = _config.dictionaryValue<string, object>("config", null);
        foreach (var keyValuePair in configs)
        {
            var shopconfig = new ShopProductConfig();
            shopconfig.ReloadConfig(keyValuePair.Value.toDictionary());
            // Entries are keyed by the ProductId inside each entry, not by the JSON key, and Add
            // throws if two entries share a ProductId.
            shopProductConfigs.Add(shopconfig.ProductId, shopconfig);
        }
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        List<object> list = _userData.listValue("data");
        if (list != null)
        {
            foreach (var obj in list)
            {
                var shopGoods = new ShopProductData();
                shopGoods.reloadDataByData(obj.toDictionary(), shopProductConfigs);
                // Saved entries are keyed by their own productId, so a later duplicate replaces an
                // earlier one.
                shopProductDatas[shopGoods.productId] = shopGoods;
            }
        }

        // Configured products with no saved entry get a fresh record built from config, so every
        // configured id has data after loading.
        foreach (var config in shopProductConfigs)
        {
            ShopProductData data;
            if (shopProductDatas.TryGetValue(config.Key, out data))
            {
                continue;
            }
            data = new ShopProductData();
            data.reloadDataByConfig(config.Value);
            shopProductDatas[data.productId] = data;
        }
        // Writes the merged set back to "data" immediately.
        cacheUserData();
    }

    public override void SaveCacheData()
    {
        foreach (var keyValuePair in shopProductDatas)
        {
            keyValuePair.Value.toDictionary();
        }

        base.SaveCacheData();
    }

    public void cacheUserData()
    {
        var list = new List<object>();
        foreach (var keyValuePair in shopProductDatas)
        {
            list.Add(keyValuePair.Value.toDictionary());
        }
        _userData["data"] = list;
    }

    public List<ShopProductConfig> GetShopProducts(string type)
    {
        var ret = new List<ShopProductConfig>();
        foreach (KeyValuePair<int, ShopProductConfig> keyConfig in shopProductConfigs)
        {
            if (!keyConfig.Value.Visible)
                continue;
            if (keyConfig.Value.Type != type)
                continue;

            ret.Add(keyConfig.Value);
        }

        // List.Sort is unstable, so configs with equal Order may come out in either order.
        ret.Sort((x, y) => { return x.Order.CompareTo(y.Order); });
        return ret;
    }
    
    //返回ProductIdentifier全不为空的数据
    public List<ShopProductConfig> GetAllIAPProducts()
    {
        var ret = new List<ShopProductConfig>();
        foreach (KeyValuePair<int, ShopProductConfig> keyConfig in shopProductConfigs)
        {
            if (!keyConfig.Value.Visible)
                continue;
            // Products with an empty identifier are skipped, as are invisible ones.
            if (keyConfig.Value.ProductIdentifier.isNull())
                continue;

            ret.Add(keyConfig.Value);
        }

        return ret;
    }
    
    /// <summary>
    /// 统一获取所有内购商品信息
    /// </summary>
    public List<Dictionary<string, object>> IAPProductConfigs
    {
        get
        {
            // Reads the raw JSON on each access rather than shopProductConfigs, and does not check
            // visibility, so invisible products with an identifier are included.
            var configs = _config.dictionaryValue<string, object>("config");

            //按照order排序
            var pronducts = new List<Dictionary<string, object>>();
            foreach (var item in configs)
            {
                var dic = item.Value.toDictionary();
                var productIdentifier = dic.stringValue("productIdentifier");
                if (string.IsNullOrEmpty(productIdentifier))
                    continue;
                pronducts.Add(dic);
            }

            pronducts.Sort((x, y) =>
                DictionaryConvert.intValue(x, "order").CompareTo(DictionaryConvert.intValue(y, "order")));

            return pronducts;
        }
    }
    

    public ShopProductConfig GetConfigData(int productId)
    {
        return shopProductConfigs.objectValue(productId, null);
    }

    /// <summary>
    /// Among visible products of the given type sorted by Order, returns the first whose first
    /// reward count exceeds lackCount. If none exceeds it, the last product is returned, and null
    /// if the type has no visible products. For example, reward counts 100, 500 and 1200 with
    /// lackCount 300 give the 500 product, while lackCount 2000 gives the 1200 one.
    /// </summary>
    public ShopProductConfig GetConfigData(string type, long lackCount)
    {
        var ret = new List<ShopProductConfig>();
        foreach (KeyValuePair<int, ShopProductConfig> keyConfig in shopProductConfigs)
        {
            var config = keyConfig.Value;
            if (!config.Visible)
                continue;
            if (!type.Equals(keyConfig.Value.Type))
                continue;

            ret.Add(config);
        }

        ret.Sort((x, y) => { return x.Order.CompareTo(y.Order); });

        ShopProductConfig loopConfig = null;
        double payCount = 0;
        for (int i = 0; i < ret.Count; i++)
        {
            // Only the first reward's Count is compared against lackCount.
            payCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(ret[i].RewardId).Count;
            var temLoopConfig = ListConvert.objectValue(ret, i);
            if (payCount > lackCount)
            {
                loopConfig = temLoopConfig;
                break;
            }

            loopConfig = temLoopConfig;
        }

        return loopConfig;
    }
}
