using UnityEngine;

/// <summary>
/// The game's side of the store: asks StoreKitBinding, and on the store's answers applies a bought
/// item (IAPData.PurchaseWork) and calls the screen's callbacks. One kept instance.
/// </summary>
public class MyStoreKitEventHandler : MonoBehaviour
{
	public static MyStoreKitEventHandler instance;

	// Set by the screen that waits for the store (ProductMain, MainMenuHandler, IAPHandler).
	public static System.Action purchaseFailedDo, purchaseCancelDo;
	public static System.Action<int> purchaseUpdateDataDo;

	// What the store reports bought, per item index (nowProductQuantity).
	private int[] quantity = new int[8];
	// Store counts the game has applied; null until the first read, which counts as applied.
	private int[] applied;

	public void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		ConstInstance.pMyStoreKit = this;
		DontDestroyOnLoad(gameObject);
	}

	public void OnEnable()
	{
		StoreKitManager.purchaseSucceededEvent += purchaseSucceeded;
		StoreKitManager.purchaseFailedEvent += purchaseFailed;
		StoreKitManager.purchaseCancelledEvent += purchaseCancelled;
	}

	public void OnDisable()
	{
		StoreKitManager.purchaseSucceededEvent -= purchaseSucceeded;
		StoreKitManager.purchaseFailedEvent -= purchaseFailed;
		StoreKitManager.purchaseCancelledEvent -= purchaseCancelled;
	}

	void purchaseSucceeded(string productId)
	{
		int idx = System.Array.IndexOf(IAPData.instance.productIds, productId);
		if(idx < 0)
			return;
		IAPData.instance.PurchaseWork(idx);
		if(applied != null)
			applied[idx]++;
		purchaseUpdateDataDo?.Invoke(idx);
	}

	void purchaseFailed(string productId, string error)
	{
		if(Debug.isDebugBuild)
			Debug.Log("Purchase failed: " + productId + " (" + error + ")");
		purchaseFailedDo?.Invoke();
	}

	void purchaseCancelled(string productId)
	{
		purchaseCancelDo?.Invoke();
	}

	public int[] nowProductQuantity()
	{
		string[] ids = IAPData.instance.productIds;
		for(int i = 0; i < ids.Length; i++)
			quantity[i] = StoreKitBinding.getQuantity(ids[i]);
		if(applied == null)
			applied = (int[])quantity.Clone();
		return quantity;
	}

	// False for a one-time item (remove ads, all stages, free bullets, free grenades) the store reports bought.
	public bool checkCanToPurchase(int idx)
	{
		bool once = idx == IAPData.Item_Idx_RemoveAds || idx == IAPData.Item_Idx_UnlockAllStages
			|| idx == IAPData.Item_Idx_FreeBullets || idx == IAPData.Item_Idx_FreeGrenades;
		return !(once && quantity[idx] > 0);
	}

	// True when the store took the request; its answer comes later through StoreKitManager.
	public bool purchaseProduct(int idx)
	{
		return StoreKitBinding.purchaseProduct(IAPData.instance.productIds[idx]);
	}

	// The store reports more of idx bought than the game applied; the caller applies it now.
	public bool getProductQuantityMiss(int idx)
	{
		if(applied == null || quantity[idx] <= applied[idx])
			return false;
		applied[idx] = quantity[idx];
		return true;
	}

	public void setBuyFailedInfo()
	{
		if(Debug.isDebugBuild)
			Debug.Log("The purchase could not be completed.");
	}

	public void restoreComplatedTransactions()
	{
		StoreKitBinding.restoreCompletedTransactions();
	}
}
