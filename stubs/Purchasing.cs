// Stand-in for Unity IAP (UnityEngine.Purchasing), the app-store sign-in (UnityEngine.Store) and AppStoresSupport: sign-in succeeds for a local user, purchases answer unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Purchasing;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class ProductMetadata
	{
		public string localizedPriceString;
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;
		public bool availableToPurchase;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class IDs : Dictionary<string, string[]>
	{
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		/// <summary>
		/// storeIDs is ignored in this stub, unlike Unity IAP, which maps the product to each
		/// store's own id.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs = null)
		{
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public class StoreID
	{
		public string store;
		public string id;
	}

	public class ProductCatalogItem
	{
		public string id;
		public ProductType type;
		public string price;
		public List<StoreID> allStoreIDs = new List<StoreID>();
	}

	/// <summary>Reads Resources/IAPProductCatalog.json: {"products": [{"id", "type", "price"}]}.</summary>
	public class ProductCatalog
	{
		public List<ProductCatalogItem> allProducts = new List<ProductCatalogItem>();

		public static ProductCatalog LoadDefaultCatalog()
		{
			var catalog = new ProductCatalog();
			TextAsset file = Resources.Load<TextAsset>("IAPProductCatalog");
			if (file == null) return catalog;
			foreach (JsonElement p in JsonDocument.Parse(file.text).RootElement.GetProperty("products").EnumerateArray())
				catalog.allProducts.Add(new ProductCatalogItem
				{
					id = p.GetProperty("id").GetString(),
					type = Enum.Parse<ProductType>(p.GetProperty("type").GetString()),
					price = p.GetProperty("price").GetString(),
				});
			return catalog;
		}
	}

	/// <summary>The store answers unpaid: a purchase fails and nothing is owned, unless a test approved the next one.</summary>
	public static class UnityPurchasing
	{
		static bool approveNext;

		/// <summary>For tests only: the next purchase goes through.</summary>
		public static void ApproveNextPurchase() { approveNext = true; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var catalog = ProductCatalog.LoadDefaultCatalog();
			var controller = new Controller { listener = listener };
			foreach (ProductDefinition d in builder.products)
				controller.products.all.Add(new Product
				{
					definition = d,
					availableToPurchase = true,
					metadata = new ProductMetadata { localizedPriceString = catalog.allProducts.FirstOrDefault(p => p.id == d.id)?.price ?? "" },
				});
			// The listener is called at once, inside Initialize, unlike Unity IAP, which answers
			// later.
			listener.OnInitialized(controller, new Extensions());
		}

		class Controller : IStoreController
		{
			internal IStoreListener listener;
			public ProductCollection products { get; } = new ProductCollection();

			public void InitiatePurchase(Product product)
			{
				// A purchase fails with PaymentDeclined unless ApproveNextPurchase was called,
				// unlike Unity IAP, which hands it to the store.
				if (!approveNext)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				approveNext = false;
				// The returned Complete or Pending is ignored here, unlike Unity IAP, which keeps
				// a Pending purchase open until it is confirmed.
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}
		}

		class Extensions : IExtensionProvider, IAppleExtensions
		{
			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

			/// <summary>
			/// Restoring always reports failure in this stub.
			/// </summary>
			public void RestoreTransactions(Action<bool> callback) { callback(false); }
		}
	}
}

namespace UnityEngine.Store
{
	public class AppInfo
	{
		public string appId;
	}

	public class UserInfo
	{
		public string userId;
		public string channel;
	}

	public interface ILoginListener
	{
		void OnInitialized();
		void OnInitializeFailed(string message);
		void OnLogin(UserInfo userInfo);
		void OnLoginFailed(string message);
	}

	/// <summary>Sign-in always succeeds, for a local user.</summary>
	public static class StoreService
	{
		public static void Initialize(AppInfo appInfo, ILoginListener listener) { listener.OnInitialized(); }

		public static void Login(ILoginListener listener) { listener.OnLogin(new UserInfo { userId = "local", channel = "local" }); }
	}
}

namespace AppStoresSupport
{
	public class AppStoreSettings : ScriptableObject
	{
		public string appId = "";

		public UnityEngine.Store.AppInfo getAppInfo() { return new UnityEngine.Store.AppInfo { appId = appId }; }
	}
}
