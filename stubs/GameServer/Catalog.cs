// Stand-in for the game server's price and reward table; character prices come from Data/Characters.json.
using System;
using System.IO;
using System.Text.Json;

public class Catalog
{
	public const int MaxLevel = 20;
	public const int ContinueCube = 3;       // STORE_ID_CONTINUE 501
	public const int PackageExtraCube = 30;  // a package costs the character's cube price plus this
	public const int PackageGold = 65000;    // texts #156-159: "Unseal + 65,000 Gold"
	public const int ReviewCube = 5;         // text #184
	public const int AdGold = 500;           // text #238
	public const int AdDailyCount = 5;
	public const int StartGold = 10000;
	public const int StartCube = 10;

	// Store ids 101..107: pre-run items, gold (ItemManager.ItemInit).
	public static readonly int[] ItemGold = { 800, 800, 960, 960, 1200, 1600, 1600 };
	// Store ids 401..404: cubes paid, gold received (ShopManager; bonus of texts #17-18: +6,500 and +19,500).
	public static readonly int[] GoldPackCube = { 9, 27, 45, 99 };
	public static readonly int[] GoldPackGold = { 13000, 39000, 65000 + 6500, 130000 + 19500 };
	// InApp MarketID 1..4: cubes credited (10/30/50/100, bonus of texts #25-26: +5 and +15).
	public static readonly int[] InAppCube = { 10, 30, 50 + 5, 100 + 15 };

	// Roulette sectors 1..8: RewardID (10 gold, 20 cube), value and weight; the jackpot wheel pays more.
	public static readonly int[] WheelId = { 10, 10, 10, 10, 20, 10, 20, 10 };
	public static readonly int[] WheelValue = { 100, 300, 500, 1000, 1, 2000, 3, 5000 };
	public static readonly int[] JackpotValue = { 5000, 10000, 15000, 20000, 10, 30000, 20, 50000 };
	public static readonly int[] WheelWeight = { 25, 20, 18, 12, 10, 8, 5, 2 };

	// Per character uid 1..7: price (< 0 = cubes) and level-up prices (Price[lv] raises lv to lv+1).
	public int[] CharacterPrice = new int[7];
	public int[][] LevelUpPrice = new int[7][];

	public Catalog()
	{
		string path = FindCharacters();
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
		{
			foreach (JsonElement c in doc.RootElement.EnumerateArray())
			{
				int slot = c.GetProperty("CharIndex").GetInt32() - 1;
				CharacterPrice[slot] = c.GetProperty("Character_Price").GetInt32();
				JsonElement prices = c.GetProperty("charData").GetProperty("Price");
				LevelUpPrice[slot] = new int[prices.GetArrayLength()];
				int i = 0;
				foreach (JsonElement p in prices.EnumerateArray())
					LevelUpPrice[slot][i++] = p.GetInt32();
			}
		}
	}

	// Data/Characters.json next to the server or the Game assembly, else src/Data in the source tree.
	static string FindCharacters()
	{
		string[] dirs = { AppContext.BaseDirectory, Path.GetDirectoryName(typeof(Utility).Assembly.Location) };
		foreach (string d in dirs)
		{
			string p = Path.Combine(d, "Data", "Characters.json");
			if (File.Exists(p))
				return p;
		}
		DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (dir != null)
		{
			string p = Path.Combine(dir.FullName, "src", "Data", "Characters.json");
			if (File.Exists(p))
				return p;
			dir = dir.Parent;
		}
		throw new FileNotFoundException("Data/Characters.json not found");
	}
}
