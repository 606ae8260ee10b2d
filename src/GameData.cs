using System;

/// <summary>
/// The player's progress, kept in memory: balances, keys, items, heroes, sound flags and the shop's
/// free-gift cooldowns. Reset puts back the values of a new game.
/// </summary>
public class GameData {

	public class ItemData {
		public int diamond;

		public ItemData(int diamond) {
			this.diamond = diamond;
		}
	}

	public static readonly GameData main = new GameData();

	/// <summary>
	/// Diamond price of each item; items come in pairs (0-1, 2-3 ...), 8 and 9 are the two tiers.
	/// </summary>
	public static readonly ItemData[] ItemsData = {
		new ItemData(5), new ItemData(5), new ItemData(10), new ItemData(10), new ItemData(15),
		new ItemData(15), new ItemData(20), new ItemData(20), new ItemData(50), new ItemData(100)
	};

	public const int HeroCount = 6;
	public const int SlotCount = 3;
	public const int CoinCooldownMinutes = 30;
	public const int DiamondCooldownMinutes = 60;

	public static int SelectedStage;
	public static int SilverKey;
	public static int GoldKey;
	public static bool IsNewSilverKey;
	public static int Coin;
	public static int Diamond;
	public static int[] MyItemsQuantity;
	public static bool IsSoundMusicActive;
	public static bool IsSoundEffectActive;
	public static bool IsTutorial;

	/// <summary>
	/// Per hero: unlocked, and its level; HeroSlot holds the hero picked into each battle slot, -1
	/// for an empty slot.
	/// </summary>
	public static bool[] HeroUnlocked;
	public static int[] HeroLevel;
	public static int[] HeroSlot;

	public int FreeItem;
	public bool IsMapTutorDone;
	public bool IsBeenRate;
	public int PlayCounter;

	private DateTime coinCooldownEnd;
	private DateTime diamondCooldownEnd;

	static GameData() {
		main.Reset();
	}

	public void Reset() {
		SelectedStage = 1;
		SilverKey = 0;
		GoldKey = 0;
		IsNewSilverKey = false;
		Coin = 0;
		Diamond = 0;
		MyItemsQuantity = new int[ItemsData.Length];
		IsSoundMusicActive = true;
		IsSoundEffectActive = true;
		IsTutorial = true;
		HeroUnlocked = new bool[HeroCount];
		HeroUnlocked[0] = true;
		HeroLevel = new int[HeroCount];
		for (int i = 0; i < HeroCount; i++) {
			HeroLevel[i] = 1;
		}
		HeroSlot = new int[] { -1, -1, -1 };
		FreeItem = -1;
		IsMapTutorDone = false;
		IsBeenRate = false;
		PlayCounter = 0;
		coinCooldownEnd = DateTime.MinValue;
		diamondCooldownEnd = DateTime.MinValue;
		Achievement.Instance.Reset();
	}

	public static void AddDiamond(int diamond) {
		Diamond += diamond;
	}

	/// <summary>
	/// Pays the item's price in diamonds and adds one to its quantity: 0 when bought, 1 when the
	/// diamonds fall short.
	/// </summary>
	public static int BuyItem(int index) {
		if (Diamond < ItemsData[index].diamond) {
			return 1;
		}
		Diamond -= ItemsData[index].diamond;
		MyItemsQuantity[index]++;
		return 0;
	}

	/// <summary>
	/// The number of battle slots that hold a hero.
	/// </summary>
	public static int GetNumberAviableSlot() {
		int count = 0;
		for (int i = 0; i < SlotCount; i++) {
			if (HeroSlot[i] != -1) {
				count++;
			}
		}
		return count;
	}

	public TimeSpan GetCoinCooldown() {
		return Remaining(coinCooldownEnd);
	}

	public TimeSpan GetDiamondCooldown() {
		return Remaining(diamondCooldownEnd);
	}

	public void SetNewCoinCooldown() {
		coinCooldownEnd = DateTime.Now.AddMinutes(CoinCooldownMinutes);
	}

	public void SetNewDiamondCooldown() {
		diamondCooldownEnd = DateTime.Now.AddMinutes(DiamondCooldownMinutes);
	}

	private static TimeSpan Remaining(DateTime end) {
		TimeSpan left = end - DateTime.Now;
		return left > TimeSpan.Zero ? left : TimeSpan.Zero;
	}
}
