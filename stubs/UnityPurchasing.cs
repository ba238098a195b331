// Stand-in for Unity IAP: there is no store on this machine, so Initialize always reports PurchasingUnavailable and nothing is ever paid; only a caller's own PurchaseEventArgs reaches ProcessPurchase.
using System;
using System.Collections;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule { }
	public interface IStoreExtension { }
	public interface IStoreConfiguration { }
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, UserCancelled, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class IDs : IEnumerable
	{
		public void Add(string id, params string[] stores) { }
		public IEnumerator GetEnumerator() { yield break; }
	}

	public class ConfigurationBuilder
	{
		class GoogleConfig : IGooglePlayConfiguration { public void SetPublicKey(string key) { } }
		ConfigurationBuilder() { }
		public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
		public T Configure<T>() where T : IStoreConfiguration => (T)(object)new GoogleConfig();
		/// <summary>
		/// The product and its store IDs are discarded here, unlike Unity IAP, which registers them
		/// with the store.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) => this;
	}

	public class ProductDefinition { public string id; }
	public class ProductMetadata { public string localizedPriceString = "", localizedDescription = ""; }

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata = new ProductMetadata();
		public bool availableToPurchase;
		public Product(string id) { definition = new ProductDefinition { id = id }; }
	}

	public class ProductCollection
	{
		public Product[] all = new Product[0];
		public Product WithID(string id) => Array.Find(all, p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// The listener is answered before Initialize returns, whereas Unity IAP reports back
		/// later, once the store has replied.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) => listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
	}
}
