// Stand-in for Unity IAP (not the real UnityEngine.Purchasing): the store initializes with the builder's products and declines every purchase; it never answers paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	/// <summary>
	/// Unity's listener also has ProcessPurchase, which is called when a purchase succeeds. This
	/// stub has no such member, so no success ever reaches a listener.
	/// </summary>
	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	public interface IPurchasingModule
	{
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		StandardPurchasingModule() {}

		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }

		/// <summary>
		/// The product type is ignored in this stub, while Unity's ProductDefinition keeps it as
		/// its type.
		/// </summary>
		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
		}

		public ProductDefinition(string id, ProductType type) : this(id, id, type) {}
	}

	// public so a test can build the store's answer itself
	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get; private set; }

		public Product(ProductDefinition definition, bool availableToPurchase = true)
		{
			this.definition = definition;
			this.availableToPurchase = availableToPurchase;
		}

		public Product(string id, ProductType type) : this(new ProductDefinition(id, type)) {}
	}

	public class ProductCollection
	{
		readonly Product[] products;

		public ProductCollection(Product[] products) { this.products = products; }

		public Product WithID(string id)
		{
			foreach (Product product in products)
			{
				if (product.definition.id == id) return product;
			}
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class ConfigurationBuilder
	{
		List<ProductDefinition> definitions = new List<ProductDefinition>();

		ConfigurationBuilder() {}

		/// <summary>
		/// The modules are ignored here, and the store behaves the same whatever is passed.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		// a second product with the same id is left out
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			foreach (ProductDefinition definition in definitions)
			{
				if (definition.id == id) return this;
			}
			definitions.Add(new ProductDefinition(id, type));
			return this;
		}

		internal List<ProductDefinition> product_list { get { return definitions; } }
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

	public static class UnityPurchasing
	{
		// answers at once with every product of the builder on sale
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> products = new List<Product>();
			foreach (ProductDefinition definition in builder.product_list) products.Add(new Product(definition));
			if (products.Count == 0)
			{
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			Engine.print_line("store: initialized with " + products.Count + " products");
			listener.OnInitialized(new store_controller(listener, new ProductCollection(products.ToArray())), new extension_provider());
		}

		class store_controller : IStoreController
		{
			readonly IStoreListener listener;
			readonly ProductCollection product_collection;

			public store_controller(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				product_collection = products;
			}

			public ProductCollection products { get { return product_collection; } }

			// the buyer never pays here
			public void InitiatePurchase(Product product)
			{
				if (product == null) return;
				PurchaseFailureReason reason = product.availableToPurchase ? PurchaseFailureReason.UserCancelled : PurchaseFailureReason.ProductUnavailable;
				Engine.print_line("store: purchase of " + product.definition.id + " declined (" + reason + ")");
				listener.OnPurchaseFailed(product, reason);
			}
		}

		class extension_provider : IExtensionProvider
		{
			public T GetExtension<T>() where T : IStoreExtension
			{
				if (typeof(T) == typeof(IAppleExtensions)) return (T)(IStoreExtension)new apple_extensions();
				return default(T);
			}
		}

		// nothing was ever bought, so there is nothing to restore
		class apple_extensions : IAppleExtensions
		{
			public void RestoreTransactions(Action<bool> callback)
			{
				Engine.print_line("store: restore transactions (none)");
				if (callback != null) callback(true);
			}
		}
	}
}
