// Enums of the game state (see ConstInstance).

// Build locale; the int value is passed to the alert plug-in.
public enum Local { en_US, ko_KR, ja_JP, zh_CN, zh_TW }

// The index is the mode's slot in ConstInstance's per-mode arrays and LevelData's tables.
public enum GameMode { Campaign, Survival }

// The page that opened an option / unlock / rating page.
public enum OptionMode { MainPage, GamePage, SmallGamePage1 }

// The records ConstInstance.storeData puts into the save.
public enum StoreDataType { PlayerInfo, Product, Rating }

public enum Effect_Level { Low, Medium, High }

// Items an enemy drops (GameControlBase.hitItem).
public enum DropItem { Coin, Bullet, Grenade }
