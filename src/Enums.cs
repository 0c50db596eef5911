/// <summary>
/// The game's enums. Some are stepped with ++ or cast to and from int, so the order of the values
/// matters.
/// </summary>
public enum GlobalState { Menu, Stat, Option, Credit, Play, Pause, Result, Store, PlayStore }

public enum LanguageMode { KR, JP, CF, EN }

public enum PayArea { KRW, JPY, TWD, HKD, USD }

public enum ShopState { MenuShop, ResultShop }

public enum PlayerCollisionObjectType { Ghost, Wall, Holl, Locker, Shutter, Statue, Figure, Fall, Easel }

public enum CornerState { CornerOut, EntryPrevious, EntryCorner }

public enum PlayerInputState { None, Up, Down, Left, Right }

public enum PlayerActionState { Run, JumpReady, Jump, Sliding, LeftBumpReady, LeftBump, RightBumpReady, RightBump, TripReady, Trip }

public enum MapType { Road, Holl, Corner_L, Corner_R, Corner_T }

/// <summary>
/// Headings, clockwise.
/// </summary>
public enum MapDirection { Forward, Right, Back, Left }

public enum MapTheme { Normal }

public enum ObstructionForm { Locker, Statue, Shutter, Figure, Easel, Trip }

public enum TutorialState { None, Corner_Start, Corner, Jump_Start, Jump, Silding_Start, Silding, Coin_Start, Coin, Gauge, Finale }

public enum ItemSpwanAble { None, MegaCoinOnly, MagnetOnly, Twice }

/// <summary>
/// The value is the number of coins one pickup adds.
/// </summary>
public enum CoinColorGrade { Blue = 1, Yellow = 2, Red = 3 }

public enum CharacterName { Darae, Somi, Kim }

public enum ItemSlotNum { itemSlot1, itemSlot2, itemSlot3 }

public enum PowerUpType { MegaCoin, CoinMagnet, CoinValues }

public enum UtillityType { Revival, MegaRevival, Boost, MegaBoost, Shield, MegaShield }
