// Stand-in for the in-app store. It takes the products and answers every purchase as unpaid
// (OnPurchaseFailed): no purchase goes through, and there is no switch that makes one pass.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing {

	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	public enum InitializationFailureReason { PurchasingUnavailable }

	public static class AppleAppStore {
		public const string Name = "AppleAppStore";
	}

	public static class GooglePlay {
		public const string Name = "GooglePlay";
	}

	// Store-specific product ID to store name.
	public class IDs : Dictionary<string, string> {
	}

	public class StandardPurchasingModule {
		public static StandardPurchasingModule Instance () {
			return new StandardPurchasingModule ();
		}
	}

	public class ConfigurationBuilder {
		internal List<Product> products = new List<Product> ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) {
			return new ConfigurationBuilder ();
		}
		public ConfigurationBuilder AddProduct (string id, ProductType type) {
			return AddProduct (id, type, new IDs ());
		}
		// The device is an Android one, so a product's store-specific ID is its Google Play one.
		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs) {
			string storeSpecificId = id;
			foreach (KeyValuePair<string, string> pair in storeIDs)
				if (pair.Value == GooglePlay.Name)
					storeSpecificId = pair.Key;
			products.Add (new Product (id, storeSpecificId));
			return this;
		}
	}

	public class ProductDefinition {
		public string id, storeSpecificId;
	}

	public class Product {
		public ProductDefinition definition;
		public bool availableToPurchase = true;

		public Product (string id, string storeSpecificId) {
			definition = new ProductDefinition { id = id, storeSpecificId = storeSpecificId };
		}
	}

	public class ProductCollection {
		internal List<Product> all;

		public Product WithID (string id) {
			return all.Find (p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;

		public PurchaseEventArgs (Product purchasedProduct) {
			this.purchasedProduct = purchasedProduct;
		}
	}

	public interface IStoreListener {
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IStoreExtension {
	}

	public interface IAppleExtensions : IStoreExtension {
		void RestoreTransactions (Action<bool> callback);
	}

	public interface IExtensionProvider {
		T GetExtension<T> () where T : IStoreExtension;
	}

	public static class UnityPurchasing {
		/// <summary>
		/// Initialization succeeds at once, inside this call, whatever products were added, unlike
		/// Unity IAP, which reports OnInitialized later, once the store answers.
		/// </summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			Store store = new Store { listener = listener, products = new ProductCollection { all = builder.products } };
			listener.OnInitialized (store, store);
		}
	}

	class Store : IStoreController, IExtensionProvider, IAppleExtensions {
		internal IStoreListener listener;

		public ProductCollection products { get; internal set; }

		/// <summary>
		/// The failure reaches the listener before this call returns, unlike Unity IAP, which
		/// reports the outcome later.
		/// </summary>
		public void InitiatePurchase (Product product) {
			listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
		}
		public T GetExtension<T> () where T : IStoreExtension {
			return (T)(IStoreExtension)this;
		}
		// Nothing was ever bought, so nothing is restored.
		public void RestoreTransactions (Action<bool> callback) {
			callback (false);
		}
	}
}
