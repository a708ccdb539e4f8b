/*
 * Holds the game's progress and settings as static fields and mirrors them in PlayerPrefs.
 * InitDatas must run first: it sizes the level arrays, creates levelKeyState and then loads saved
 * values over them. Until then the arrays and levelKeyState are null. The level methods change
 * counters and then save every field at once through SaveDatas, and LoadDatas reads the same keys
 * back with a default for each. Main level progress is a running count that is turned into a level
 * index through LevelQueueArray.
 */
using GarviLio;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000076")]
public static class LevelData
{
	[Token(Token = "0x6000495")]
	[Address(RVA = "0xD27654", Offset = "0xD27654", VA = "0xD27654")]
	public static void InitDatas()
	{
		// The queue holds 0 to 10 in order, so the level picked for a count n is n % 11.
		LevelData.LevelQueueArray = new int[LevelData.MainLevelCount];
		LevelData.sceneDatas = new SceneData[LevelData.MainLevelCount];
		for (int i = 0; i < LevelData.MainLevelCount; i++)
		{
			LevelData.LevelQueueArray[i] = i;
			LevelData.sceneDatas[i] = new SceneData();
			LevelData.sceneDatas[i].levelIndex = i;
		}
		// The sublevel queue starts empty; here only currentSubLevelIndex tracks sublevel
		// progress.
		LevelData.subLevelQueueArray = new int[0];
		LevelData.levelKeyState = new LevelKeyState();
		// Loading comes last because it writes into sceneDatas and levelKeyState, so both must
		// already exist.
		LevelData.LoadDatas();
	}

	/// <summary>
	/// The levels of LevelManager's main list.
	/// </summary>
	private const int MainLevelCount = 11;

	[Token(Token = "0x1700000B")]
	public static bool GetKeyState
	{
		[Token(Token = "0x6000496")]
		[Address(RVA = "0xD27E70", Offset = "0xD27E70", VA = "0xD27E70")]
		get
		{
			// This is the single saved key flag, not the per-scene flags in sceneDatas.
			return LevelData.levelKeyState.isLevelKeyCollected;
		}
	}

	[Token(Token = "0x6000497")]
	[Address(RVA = "0xD27ED4", Offset = "0xD27ED4", VA = "0xD27ED4")]
	public static void SetLevelKeyState(bool isCollected)
	{
		// Records which level the flag belongs to; nothing is saved until the next SaveDatas call.
		LevelData.levelKeyState.currentLevelIndex = LevelData.currentLevelIndex;
		LevelData.levelKeyState.isLevelKeyCollected = isCollected;
	}

	/// <summary>
	/// Defaults to the main level; pass true to mark a sublevel instead.
	/// </summary>
	/// <remarks>
	/// uILevelIndex counts every level passed; past the last level the next one comes from
	/// LevelQueueArray, round and round.
	/// </remarks>
	[Token(Token = "0x6000498")]
	[Address(RVA = "0xD27F3C", Offset = "0xD27F3C", VA = "0xD27F3C")]
	public static void PassLevel(bool isSublevel = false)
	{
		if (isSublevel)
		{
			// Sublevels only count up, with no queue lookup and no wrap.
			LevelData.currentSubLevelIndex++;
		}
		else
		{
			LevelData.uILevelIndex++;
			// For example, when uILevelIndex is 10 it becomes 11, and 11 % 11 = 0 selects level 0
			// again.
			LevelData.currentLevelIndex = LevelData.LevelQueueArray[LevelData.uILevelIndex % LevelData.LevelQueueArray.Length];
		}
		// Both branches count a win and save straight away.
		LevelData.totalGamesWon++;
		LevelData.SaveDatas();
	}

	/// <summary>
	/// A bonus level is won between levels: it counts, but the level stays.
	/// </summary>
	[Token(Token = "0x6000499")]
	[Address(RVA = "0xD2804C", Offset = "0xD2804C", VA = "0xD2804C")]
	public static void PassLevelBonus()
	{
		LevelData.totalGamesWon++;
		LevelData.SaveDatas();
	}

	[Token(Token = "0x600049A")]
	[Address(RVA = "0xD28100", Offset = "0xD28100", VA = "0xD28100")]
	public static void SetLevelKeyCollected()
	{
		// currentLevelIndex must lie in 0 to 10, the range of sceneDatas, or this index throws.
		LevelData.sceneDatas[LevelData.currentLevelIndex].isLevelKeyCollected = true;
		LevelData.totalCollectedKeyCount++;
		LevelData.SaveDatas();
	}

	[Token(Token = "0x1700000C")]
	public static bool CheckIsLevelShowsKey
	{
		[Token(Token = "0x600049B")]
		[Address(RVA = "0xD28164", Offset = "0xD28164", VA = "0xD28164")]
		get
		{
			SceneData sceneData = LevelData.sceneDatas[LevelData.currentLevelIndex];
			// isLevelHasKey is not among the values saved or loaded here, so its value comes only
			// from whatever code sets it on SceneData.
			return sceneData.isLevelHasKey && !sceneData.isLevelKeyCollected;
		}
	}

	[Token(Token = "0x600049C")]
	[Address(RVA = "0xD2825C", Offset = "0xD2825C", VA = "0xD2825C")]
	public static string GetSystemLang()
	{
		// Returns the enum member's name, such as "English", not a language code.
		return Application.systemLanguage.ToString();
	}

	[Token(Token = "0x600049D")]
	[Address(RVA = "0xD282F4", Offset = "0xD282F4", VA = "0xD282F4")]
	public static void SaveDatas()
	{
		// Each key here must match the one LoadDatas reads; a key that differs loads as its
		// default.
		PlayerPrefs.SetInt("currentLevelIndex", LevelData.currentLevelIndex);
		PlayerPrefs.SetInt("currentSubLevelIndex", LevelData.currentSubLevelIndex);
		PlayerPrefs.SetInt("uILevelIndex", LevelData.uILevelIndex);
		PlayerPrefs.SetInt("createLevelData", LevelData.createLevelData);
		PlayerPrefs.SetInt("bicycleLevelData", LevelData.bicycleLevelData);
		// Bools are stored as 1 or 0, and LoadDatas treats only 1 as true.
		PlayerPrefs.SetInt("isHubOpen", LevelData.isHubOpen ? 1 : 0);
		// The coin count is kept as a string, not an int.
		PlayerPrefs.SetString("playerCoinCount", LevelData.playerCoinCount);
		PlayerPrefs.SetInt("UnlockCoinCount", LevelData.UnlockCoinCount);
		PlayerPrefs.SetInt("GoldCountAfterVideoX", LevelData.GoldCountAfterVideoX);
		PlayerPrefs.SetInt("totalCounter", LevelData.totalCounter);
		// Arrays go through BinarySave_Helper rather than through PlayerPrefs' own setters.
		default(BinarySave_Helper).SaveArray("skinStates", LevelData.skinStates);
		PlayerPrefs.SetInt("selectedSkinIndex", LevelData.selectedSkinIndex);
		default(BinarySave_Helper).SaveArray("themeStates", LevelData.themeStates);
		PlayerPrefs.SetInt("selectedThemeIndex", LevelData.selectedThemeIndex);
		PlayerPrefs.SetInt("fullCounter", LevelData.fullCounter);
		PlayerPrefs.SetInt("isAdRemoveActive", LevelData.isAdRemoveActive ? 1 : 0);
		PlayerPrefs.SetInt("totalCollectedKeyCount", LevelData.totalCollectedKeyCount);
		// The key flag's level is stored under "keyLevelIndex", separate from currentLevelIndex.
		PlayerPrefs.SetInt("keyLevelIndex", LevelData.levelKeyState.currentLevelIndex);
		PlayerPrefs.SetInt("isLevelKeyCollected", LevelData.levelKeyState.isLevelKeyCollected ? 1 : 0);
		for (int i = 0; i < LevelData.sceneDatas.Length; i++)
		{
			// One key per scene, from "sceneKey0" to "sceneKey10".
			PlayerPrefs.SetInt("sceneKey" + i, LevelData.sceneDatas[i].isLevelKeyCollected ? 1 : 0);
		}
		PlayerPrefs.SetInt("isSoundOpen", LevelData.isSoundOpen ? 1 : 0);
		PlayerPrefs.SetFloat("fillBarAmount", LevelData.fillBarAmount);
		PlayerPrefs.SetInt("totalGamesWon", LevelData.totalGamesWon);
		PlayerPrefs.SetInt("totalGamesLost", LevelData.totalGamesLost);
		PlayerPrefs.SetInt("totalDeaths", LevelData.totalDeaths);
	}

	[Token(Token = "0x600049E")]
	[Address(RVA = "0xD277FC", Offset = "0xD277FC", VA = "0xD277FC")]
	private static void LoadDatas()
	{
		LevelData.currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex", 0);
		LevelData.currentSubLevelIndex = PlayerPrefs.GetInt("currentSubLevelIndex", 0);
		LevelData.uILevelIndex = PlayerPrefs.GetInt("uILevelIndex", 0);
		LevelData.createLevelData = PlayerPrefs.GetInt("createLevelData", 0);
		LevelData.bicycleLevelData = PlayerPrefs.GetInt("bicycleLevelData", 0);
		LevelData.isHubOpen = PlayerPrefs.GetInt("isHubOpen", 0) == 1;
		LevelData.playerCoinCount = PlayerPrefs.GetString("playerCoinCount", "0");
		LevelData.UnlockCoinCount = PlayerPrefs.GetInt("UnlockCoinCount", 0);
		LevelData.GoldCountAfterVideoX = PlayerPrefs.GetInt("GoldCountAfterVideoX", 0);
		LevelData.totalCounter = PlayerPrefs.GetInt("totalCounter", 0);
		LevelData.skinStates = default(BinarySave_Helper).LoadArrayI("skinStates");
		LevelData.selectedSkinIndex = PlayerPrefs.GetInt("selectedSkinIndex", 0);
		LevelData.themeStates = default(BinarySave_Helper).LoadArrayI("themeStates");
		LevelData.selectedThemeIndex = PlayerPrefs.GetInt("selectedThemeIndex", 0);
		LevelData.fullCounter = PlayerPrefs.GetInt("fullCounter", 0);
		LevelData.isAdRemoveActive = PlayerPrefs.GetInt("isAdRemoveActive", 0) == 1;
		LevelData.totalCollectedKeyCount = PlayerPrefs.GetInt("totalCollectedKeyCount", 0);
		// -1 means that no level has been recorded for the key flag yet.
		LevelData.levelKeyState.currentLevelIndex = PlayerPrefs.GetInt("keyLevelIndex", -1);
		LevelData.levelKeyState.isLevelKeyCollected = PlayerPrefs.GetInt("isLevelKeyCollected", 0) == 1;
		// Relies on InitDatas having filled sceneDatas; the loaded flags overwrite those new
		// SceneData objects.
		for (int i = 0; i < LevelData.sceneDatas.Length; i++)
		{
			LevelData.sceneDatas[i].isLevelKeyCollected = PlayerPrefs.GetInt("sceneKey" + i, 0) == 1;
		}
		// The haptic setting is the one Example's toggle saves; it is only read here.
		LevelData.isHapticOpen = HapticManager.IsOn;
		// Sound defaults to on when nothing has been saved, unlike the other flags here.
		LevelData.isSoundOpen = PlayerPrefs.GetInt("isSoundOpen", 1) == 1;
		LevelData.fillBarAmount = PlayerPrefs.GetFloat("fillBarAmount", 0f);
		LevelData.totalGamesWon = PlayerPrefs.GetInt("totalGamesWon", 0);
		LevelData.totalGamesLost = PlayerPrefs.GetInt("totalGamesLost", 0);
		LevelData.totalDeaths = PlayerPrefs.GetInt("totalDeaths", 0);
	}

	[Token(Token = "0x4000363")]
	[FieldOffset(Offset = "0x0")]
	public static int currentLevelIndex;

	[Token(Token = "0x4000364")]
	[FieldOffset(Offset = "0x4")]
	public static int currentSubLevelIndex;

	/// <summary>
	/// Counts every main level passed and is never wrapped; only the lookup in PassLevel takes it
	/// modulo the queue length.
	/// </summary>
	[Token(Token = "0x4000365")]
	[FieldOffset(Offset = "0x8")]
	public static int uILevelIndex;

	[Token(Token = "0x4000366")]
	[FieldOffset(Offset = "0xC")]
	public static int[] LevelQueueArray;

	[Token(Token = "0x4000367")]
	[FieldOffset(Offset = "0x10")]
	public static int[] subLevelQueueArray;

	[Token(Token = "0x4000368")]
	[FieldOffset(Offset = "0x14")]
	public static int createLevelData;

	[Token(Token = "0x4000369")]
	[FieldOffset(Offset = "0x18")]
	public static int bicycleLevelData;

	[Token(Token = "0x400036A")]
	[FieldOffset(Offset = "0x1C")]
	public static bool isHubOpen;

	[Token(Token = "0x400036B")]
	[FieldOffset(Offset = "0x20")]
	public static string playerCoinCount;

	[Token(Token = "0x400036C")]
	[FieldOffset(Offset = "0x24")]
	public static int UnlockCoinCount;

	[Token(Token = "0x400036D")]
	[FieldOffset(Offset = "0x28")]
	public static int GoldCountAfterVideoX;

	[Token(Token = "0x400036E")]
	[FieldOffset(Offset = "0x2C")]
	public static int totalCounter;

	[Token(Token = "0x400036F")]
	[FieldOffset(Offset = "0x30")]
	public static int[] skinStates;

	[Token(Token = "0x4000370")]
	[FieldOffset(Offset = "0x34")]
	public static int selectedSkinIndex;

	[Token(Token = "0x4000371")]
	[FieldOffset(Offset = "0x38")]
	public static int[] themeStates;

	[Token(Token = "0x4000372")]
	[FieldOffset(Offset = "0x3C")]
	public static int selectedThemeIndex;

	[Token(Token = "0x4000373")]
	[FieldOffset(Offset = "0x40")]
	public static int fullCounter;

	[Token(Token = "0x4000374")]
	[FieldOffset(Offset = "0x44")]
	public static bool isAdRemoveActive;

	[Token(Token = "0x4000375")]
	[FieldOffset(Offset = "0x48")]
	public static int totalCollectedKeyCount;

	[Token(Token = "0x4000376")]
	[FieldOffset(Offset = "0x4C")]
	public static LevelKeyState levelKeyState;

	[Token(Token = "0x4000377")]
	[FieldOffset(Offset = "0x50")]
	public static SceneData[] sceneDatas;

	[Token(Token = "0x4000378")]
	[FieldOffset(Offset = "0x54")]
	public static bool isHapticOpen;

	[Token(Token = "0x4000379")]
	[FieldOffset(Offset = "0x55")]
	public static bool isSoundOpen;

	[Token(Token = "0x400037A")]
	[FieldOffset(Offset = "0x58")]
	public static float fillBarAmount;

	[Token(Token = "0x400037B")]
	[FieldOffset(Offset = "0x5C")]
	public static int totalGamesWon;

	[Token(Token = "0x400037C")]
	[FieldOffset(Offset = "0x60")]
	public static int totalGamesLost;

	[Token(Token = "0x400037D")]
	[FieldOffset(Offset = "0x64")]
	public static int totalDeaths;
}
