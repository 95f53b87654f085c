/*
 * Tracks a shop product's current count together with its ShopProductConfig. The data is loaded
 * either from saved data or fresh from a config. toDictionary writes the product id and the count
 * into a cached dictionary, which each reload replaces.
 */
using System.Collections.Generic;

public class ShopProductData
{
    public ShopProductConfig config { get; private set; }
    public int productId { get; private set; }
    public int currentCount = 0;
    private Dictionary<string, object> cacheData;

    public void reloadDataByData(Dictionary<string, object> parameters,
        Dictionary<int, ShopProductConfig> shopProductConfigs)
    {
        productId = DictionaryConvert.intValue(parameters, "productId", 0);
        currentCount = DictionaryConvert.intValue(parameters, "currentCount", 0);
        // Indexing throws when the saved productId has no config.
        config = shopProductConfigs[productId];
        updateValue();
    }

    public void reloadDataByConfig(ShopProductConfig shopProductConfig)
    {
        productId = shopProductConfig.ProductId;
        config = shopProductConfig;
        currentCount = 0;
        updateValue();
    }

    private void updateValue()
    {
        cacheData = new Dictionary<string, object>();
    }

    public bool checkReachLimit()
    {
        // A LimitCount of 0 or less means no limit is set, and the result is false.
        if (config.LimitCount <= 0)
        {
            return false;
        }

        return currentCount < config.LimitCount;
    }

    public Dictionary<string, object> toDictionary()
    {
        // The same dictionary instance is returned on every call until the next reload replaces
        // it.
        cacheData["productId"] = productId;
        cacheData["currentCount"] = currentCount;
        return cacheData;
    }
}
