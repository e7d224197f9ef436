using System.IO;

// The in-app products: item indexes in the store's order, and what each bought item gives.
public class IAPData
{
	public static IAPData instance = new IAPData();

	public const int Item_Idx_RemoveAds = 0;
	public const int Item_Idx_Gold1 = 1;
	public const int Item_Idx_Gold2 = 2;
	public const int Item_Idx_Gold3 = 3;
	public const int Item_Idx_Gold4 = 4;
	public const int Item_Idx_UnlockAllStages = 5;
	public const int Item_Idx_FreeBullets = 6;
	public const int Item_Idx_FreeGrenades = 7;

	// Product ids in item order; store events carry these.
	public string[] productIds = {
		"com.example.shooter.removeads",
		"com.example.shooter.gold1",
		"com.example.shooter.gold2",
		"com.example.shooter.gold3",
		"com.example.shooter.gold4",
		"com.example.shooter.unlockallstages",
		"com.example.shooter.freebullets",
		"com.example.shooter.freegrenades"
	};

	// Hands the store the product ids.
	public void setIAPKey()
	{
		StoreKitBinding.requestProductData(productIds);
	}

	// Applies a bought item; called only after the store reports it bought (or owned).
	public void PurchaseWork(int idx)
	{
		PlayerInfo info = ConstInstance.playerInfo;
		if (idx >= Item_Idx_Gold1 && idx <= Item_Idx_Gold4)
			ConstInstance.updatePlayerMoney(LevelData.Gold_Amount[idx - Item_Idx_Gold1]);
		else if (idx == Item_Idx_UnlockAllStages)
			info.passAllStages = true;
		else if (idx == Item_Idx_FreeBullets)
			info.freeBullet = true;
		else if (idx == Item_Idx_FreeGrenades)
			info.freeGrenade = true;
		else if (idx == Item_Idx_RemoveAds)
		{
			ConstInstance.initProduct = 1;
			ConstInstance.purchaseProductData = 1;
		}
		else
			return;
		// The purchase record: one product id a line, each once (ConstInstance.GetIAPFilesExist).
		string path = ConstInstance.IAPFilePath();
		string line = productIds[idx];
		if (!File.Exists(path) || System.Array.IndexOf(File.ReadAllLines(path), line) < 0)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.AppendAllText(path, line + "\n");
		}
		ConstInstance.writeFile();	// writes every record
	}
}
