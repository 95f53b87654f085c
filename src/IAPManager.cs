using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using GameLib.NotificationCenter;
using GameHTTP;

namespace GamePurchasing
{
	/// <summary>
	/// The game's side of Unity IAP. Awake registers the shop's IAP products with the store. It
	/// posts "PurchaseInitialized" when the store is ready, "PurchaseFailed" (source the product,
	/// user info the PurchaseFailureReason) when a purchase fails, and sends a paid purchase to the
	/// game server, whose answer it posts as "PurchaseResult" (source the HTTPRequest, whose
	/// userData is the shop product id; user info the HTTPMessage) for ShopDataHandler.
	/// </summary>
	public class IAPManager : SingletonData<IAPManager>, IStoreListener
	{
		IStoreController _controller;
		IExtensionProvider _extensions;

		/// <summary>
		/// The store said purchasing is unavailable on this device.
		/// </summary>
		public bool billingDisabled { get; private set; }

		/// <summary>
		/// Registers the shop's IAP products with the store. The loading screen calls it once the
		/// configs are loaded, as the game's other SDKs are started there.
		/// </summary>
		public void Awake()
		{
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (ShopProductConfig config in DataHandler<ShopDataHandler>.Instance.GetAllIAPProducts())
			{
				builder.AddProduct(config.ProductIdentifier, config.ProductType);
			}
			UnityPurchasing.Initialize(this, builder);
		}

		/// <summary>
		/// Starts buying the store product; false when the store is not ready or does not sell it.
		/// </summary>
		public bool PurchaseProduct(string productId)
		{
			if (_controller == null)
			{
				return false;
			}
			Product product = _controller.products.WithID(productId);
			if (product == null || !product.availableToPurchase)
			{
				return false;
			}
			_controller.InitiatePurchase(product);
			return true;
		}

		/// <summary>
		/// A restore brings back products bought once for all (subscriptions, non-consumables); the
		/// shop has to sell one.
		/// </summary>
		public bool NeedRestoreButton()
		{
			if (_controller == null)
			{
				return false;
			}
			foreach (Product product in _controller.products.all)
			{
				if (product.definition.type != ProductType.Consumable)
				{
					return true;
				}
			}
			return false;
		}

		public void RestorePurchasedProducts(Action<bool> callback)
		{
			IAppleExtensions apple = _extensions != null ? _extensions.GetExtension<IAppleExtensions>() : null;
			if (apple == null)
			{
				callback(false);
				return;
			}
			apple.RestoreTransactions(callback);
		}

		/// <summary>
		/// The support mail; no mail client is to be had here, so it is only logged.
		/// </summary>
		public void SendMail(string subject, string body, string sign, string title, string cancelTitle, string okTitle)
		{
			Debug.Log("IAPManager SendMail: " + subject);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			_controller = controller;
			_extensions = extensions;
			billingDisabled = false;
			NotificationCenter.Default.Post("PurchaseInitialized");
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Debug.Log("IAPManager OnInitializeFailed: " + error);
			billingDisabled = error == InitializationFailureReason.PurchasingUnavailable;
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			Product product = e.purchasedProduct;
			GameSDK.ChannelManager.Instance.TrackingPurchaseEvent(new IAPData(product));

			int shopProductId = 0;
			foreach (ShopProductConfig config in DataHandler<ShopDataHandler>.Instance.GetAllIAPProducts())
			{
				if (config.ProductIdentifier == product.definition.id)
				{
					shopProductId = config.ProductId;
				}
			}

			HTTPRequest request = new HTTPRequest(ShopDataHandler.WebSocketModuleShopProduct, ShopDataHandler.WebSocketActionBuyProduct);
			request.userData = shopProductId;
			request.parameters["productIdentifier"] = product.definition.id;
			request.parameters["transactionID"] = product.transactionID;
			request.parameters["receipt"] = product.receipt;
			request.Send((HTTPRequest req, HTTPMessage msg) =>
			{
				NotificationCenter.Default.Post("PurchaseResult", req, msg);
			});
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			Debug.Log("IAPManager OnPurchaseFailed: " + failureReason);
			NotificationCenter.Default.Post("PurchaseFailed", product, failureReason);
		}
	}
}
