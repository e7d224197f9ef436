// Stand-in for the StoreKit plug-in (Apple's in-app store): an unpaid store that answers on a later frame.
using System;
using UnityEngine;

// The store behind the binding. This default is unpaid: every purchase fails, nothing is bought or restored.
// Only tests replace StoreKitBinding.store with a paid subclass.
public class StoreKitStore
{
	public virtual void purchase(string productId) { Engine.Later(() => StoreKitManager.purchaseFailed(productId, "payment not made")); }
	public virtual void restore() { Engine.Later(StoreKitManager.restoreFinished); }
	public virtual int quantity(string productId) { return 0; }
}

public static class StoreKitBinding
{
	public static StoreKitStore store = new StoreKitStore();

	public static void requestProductData(string[] productIds) { Engine.Print("StoreKit: product data requested for " + string.Join(", ", productIds)); }

	// True = the request is taken; the answer comes through StoreKitManager.
	public static bool purchaseProduct(string productId)
	{
		Engine.Print("StoreKit: purchase requested for " + productId);
		store.purchase(productId);
		return true;
	}

	public static void restoreCompletedTransactions()
	{
		Engine.Print("StoreKit: restore requested");
		store.restore();
	}

	public static int getQuantity(string productId) { return store.quantity(productId); }
}

// The store's answers.
public static class StoreKitManager
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string, string> purchaseFailedEvent;
	public static event Action<string> purchaseCancelledEvent;

	public static void purchaseSucceeded(string id) { Engine.Print("StoreKit: purchase succeeded " + id); purchaseSucceededEvent?.Invoke(id); }
	public static void purchaseFailed(string id, string error) { Engine.Print("StoreKit: purchase failed " + id + ": " + error); purchaseFailedEvent?.Invoke(id, error); }
	public static void purchaseCancelled(string id) { Engine.Print("StoreKit: purchase cancelled " + id); purchaseCancelledEvent?.Invoke(id); }
	public static void restoreFinished() { Engine.Print("StoreKit: restore finished, nothing restored"); }
}
