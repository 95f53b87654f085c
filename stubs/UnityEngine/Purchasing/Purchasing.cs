// Stand-in for Unity IAP, UnityEngine.Purchasing (Unity IAP is not to be had here). The store knows
// the products that the game registers through ConfigurationBuilder.AddProduct, with no price. It
// answers unpaid: a purchase reports OnPurchaseFailed(product, PaymentDeclined), unless a test has set
// StandInBilling.answerPaid. A restore reports false (nothing to restore). Answers come at the SDK
// tick of the frame loop, after the calling code has returned.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>Only the stand-in has this: how the store answers a purchase.</summary>
	public static class StandInBilling
	{
		/// <summary>Only a test sets this. When true, a purchase succeeds (ProcessPurchase).</summary>
		public static bool answerPaid = false;
	}

	public enum ProductType
	{
		Consumable = 0,
		NonConsumable = 1,
		Subscription = 2
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ProductUnavailable,
		UserCancelled,
		PaymentDeclined
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum Result
	{
		True,
		False
	}

	public class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}

		public string id { get; private set; }
		public ProductType type { get; private set; }
	}

	public class ProductMetadata
	{
		public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal localizedPrice)
		{
			localizedPriceString = priceString;
			localizedTitle = title;
			localizedDescription = description;
			isoCurrencyCode = currencyCode;
			this.localizedPrice = localizedPrice;
		}

		public string localizedPriceString { get; private set; }
		public string localizedTitle { get; private set; }
		public string localizedDescription { get; private set; }
		public string isoCurrencyCode { get; private set; }
		public decimal localizedPrice { get; private set; }
	}

	public class Product
	{
		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			metadata = new ProductMetadata("", definition.id, "", "", 0m);
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		/// <summary>
		/// Always true here; in Unity IAP it is false for a product that the store does not sell.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		readonly List<Product> _all = new List<Product>();

		internal ProductCollection(IEnumerable<ProductDefinition> definitions)
		{
			foreach (ProductDefinition d in definitions)
				_all.Add(new Product(d));
		}

		public Product[] all { get { return _all.ToArray(); } }

		public Product WithID(string id)
		{
			return _all.Find(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product product)
		{
			purchasedProduct = product;
		}

		public Product purchasedProduct { get; private set; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IPurchasingModule
	{
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();

		public static StandardPurchasingModule Instance()
		{
			return _instance;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> _products = new List<ProductDefinition>();

		/// <summary>
		/// The modules are ignored here, while Unity IAP builds its store from the modules it is
		/// given.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			_products.RemoveAll(p => p.id == id);
			_products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStore store = new StandInStore(listener, new ProductCollection(builder._products));
			Debug.Log("UnityPurchasing Initialize: " + store.products.all.Length + " products");
			SdkAnswers.Later(() => listener.OnInitialized(store, store));
		}
	}

	// The store: controller and extensions (Apple's restore) in one.
	class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		static int _transactions;

		readonly IStoreListener _listener;

		internal StandInStore(IStoreListener listener, ProductCollection products)
		{
			_listener = listener;
			this.products = products;
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(Product product)
		{
			Debug.Log("UnityPurchasing InitiatePurchase " + (product == null ? "null" : product.definition.id));
			SdkAnswers.Later(() =>
			{
				if (product == null || products.WithID(product.definition.id) == null)
				{
					_listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				}
				else if (StandInBilling.answerPaid)
				{
					_transactions++;
					product.transactionID = "standin-" + _transactions;
					// This receipt has no Payload field, which Unity IAP's unified receipt uses to
					// carry the store's own data.
					product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\"}";
					// The returned result is dropped here; Unity IAP uses it to finish the
					// transaction or to keep it pending.
					_listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
				else
				{
					_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			});
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return this is T ? (T)(object)this : default(T);
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			Debug.Log("UnityPurchasing RestoreTransactions");
			SdkAnswers.Later(() => callback(false));
		}
	}
}
