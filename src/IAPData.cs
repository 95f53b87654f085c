using UnityEngine.Purchasing;

namespace GamePurchasing
{
	/// <summary>
	/// One store purchase, as the channel's purchase tracking reads it.
	/// </summary>
	public class IAPData
	{
		public string storeProductID;
		public string transactionID;
		public decimal price;
		public string currency;
		public Result isFreeTrial = Result.False;

		public IAPData(Product product)
		{
			storeProductID = product.definition.id;
			transactionID = product.transactionID;
			price = product.metadata.localizedPrice;
			currency = product.metadata.isoCurrencyCode;
		}
	}
}
