/*
 * Keeps the game's settings and progress in Unity PlayerPrefs behind static properties, each using
 * a key that matches its own name. Every getter calls GetData with that key and a fallback, and
 * GetData picks a PlayerPrefs reader from the type argument: ints and floats directly, bools as 1
 * or 0, DateTime as the text of its ToBinary value, strings as they are, and arrays through
 * BinarySave_Helper. Every setter calls the Save overload for its value type, which writes in the
 * same form, so a later read decodes it. SaveAtIndex loads a whole array, replaces one element and
 * saves the array again. Apart from the defaults dictionary nothing is held in memory, so each
 * read and write goes straight to PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace GarviLio
{
    /// <summary>
    /// All members are static and reach PlayerPrefs directly, so callers never create an instance.
    /// </summary>
    [System.Serializable]
    public class DataModel
    {
        /// <summary>
        /// Only Save calls with isDefault true add entries here. Scalars go under their key, and
        /// array elements go under the key plus an underscore and the index, so element 2 saved for
        /// "ThemeSkate" lands under "ThemeSkate_2".
        /// </summary>
        public static Dictionary<string, object> defaults = new Dictionary<string, object>();
        /// <summary>
        /// The getter calls PlayerPrefs.GetInt with 0 as fallback on every access. The setter
        /// replaces the stored int through the int Save overload with no increment.
        /// </summary>
        public static int SelectedChar
        {
            get => GetData<int>("SelectedChar", 0);
            set => Save("SelectedChar", value);
        }
        public static int SelectedCheckpoint
        {
            get => GetData<int>("SelectedCheckpoint", 0);
            set => Save("SelectedCheckpoint", value);
        }
        /// <summary>
        /// Setting one of these counters replaces its value. Adding to it means reading through the
        /// property first, or calling Save with isIncrement true.
        /// </summary>
        public static int FailCount_For_AdShow
        {
            get => GetData<int>("FailCount_For_AdShow", 0);
            set => Save("FailCount_For_AdShow", value);
        }
        public static int Current_FailCount
        {
            get => GetData<int>("Current_FailCount", 0);
            set => Save("Current_FailCount", value);
        }
        /// <summary>
        /// While unsaved, the second and third selections read 1 and 2, so they start on different
        /// indices from SelectedChar's 0.
        /// </summary>
        public static int SelectedChar_2
        {
            get => GetData<int>("SelectedChar_2", 1);
            set => Save("SelectedChar_2", value);
        }
        public static int SelectedChar_3
        {
            get => GetData<int>("SelectedChar_3", 2);
            set => Save("SelectedChar_3", value);
        }
        /// <summary>
        /// The crate selections use the same 0, 1, 2 fallbacks as the character ones.
        /// </summary>
        public static int SelectedCrate_1
        {
            get => GetData<int>("SelectedCrate_1", 0);
            set => Save("SelectedCrate_1", value);
        }
        public static int SelectedCrate_2
        {
            get => GetData<int>("SelectedCrate_2", 1);
            set => Save("SelectedCrate_2", value);
        }
        public static int SelectedCrate_3
        {
            get => GetData<int>("SelectedCrate_3", 2);
            set => Save("SelectedCrate_3", value);
        }
        public static int[] ThemeChar
        {
            // The type of the default array picks the array loader in GetData. The default itself
            // is returned while nothing is saved under the key.
            get => GetData<int[]>("ThemeChar", new int[] { 0, 1, 2, 3, 4, 5 });
            set => Save("ThemeChar", value);
        }
        public static int[] ThemeChar_2
        {
            get => GetData<int[]>("ThemeChar_2", new int[] { 0, 1, 2, 3, 4, 5 });
            set => Save("ThemeChar_2", value);
        }
        public static int[] ThemeChar_3
        {
            get => GetData<int[]>("ThemeChar_3", new int[] { 0, 1, 2, 3, 4, 5 });
            set => Save("ThemeChar_3", value);
        }
        /// <summary>
        /// The crate theme fallbacks hold four entries, against six for the character theme arrays
        /// above.
        /// </summary>
        public static int[] ThemeCrate_1
        {
            get => GetData<int[]>("ThemeCrate_1", new int[] { 0, 1, 2, 3 });
            set => Save("ThemeCrate_1", value);
        }
        public static int[] ThemeCrate_2
        {
            get => GetData<int[]>("ThemeCrate_2", new int[] { 0, 1, 2, 3 });
            set => Save("ThemeCrate_2", value);
        }
        public static int[] ThemeCrate_3
        {
            get => GetData<int[]>("ThemeCrate_3", new int[] { 0, 1, 2, 3 });
            set => Save("ThemeCrate_3", value);
        }
        /// <summary>
        /// Each TotalVid and CurrentVid pair shares a length while unsaved, six here. An index that
        /// fits one fits the other until arrays of another length are saved.
        /// </summary>
        public static int[] ThemeCrate_3_TotalVid
        {
            get => GetData<int[]>("ThemeCrate_3_TotalVid", new int[] { 0, 0, 0, 0, 0, 0 });
            set => Save("ThemeCrate_3_TotalVid", value);
        }
        public static int[] ThemeCrate_3_CurrentVid
        {
            get => GetData<int[]>("ThemeCrate_3_CurrentVid", new int[] { 0, 0, 0, 0, 0, 0 });
            set => Save("ThemeCrate_3_CurrentVid", value);
        }
        public static int[] ThemeChar_2_TotalVid
        {
            get => GetData<int[]>("ThemeChar_2_TotalVid", new int[] { 0, 0, 0, 0, 0, 0 });
            set => Save("ThemeChar_2_TotalVid", value);
        }
        public static int[] ThemeChar_2_CurrentVid
        {
            get => GetData<int[]>("ThemeChar_2_CurrentVid", new int[] { 0, 0, 0, 0, 0, 0 });
            set => Save("ThemeChar_2_CurrentVid", value);
        }
        /// <summary>
        /// This fallback is not all zero. Once any array is saved under the key, the saved array is
        /// returned whole and the fallback is ignored, with no per-element merge.
        /// </summary>
        public static int[] ThemeChar_3_TotalVid
        {
            get => GetData<int[]>("ThemeChar_3_TotalVid", new int[] { 0, 1, 1, 1, 1, 3 });
            set => Save("ThemeChar_3_TotalVid", value);
        }
        public static int[] ThemeChar_3_CurrentVid
        {
            get => GetData<int[]>("ThemeChar_3_CurrentVid", new int[] { 0, 0, 0, 0, 0, 0 });
            set => Save("ThemeChar_3_CurrentVid", value);
        }
        /// <summary>
        /// Four entries while unsaved.
        /// </summary>
        public static int[] Crate_1_Levels
        {
            get => GetData<int[]>("Crate_1_Levels", new int[] { 5, 10, 15, 20 });
            set => Save("Crate_1_Levels", value);
        }
        public static int CurrentLevel
        {
            get => GetData<int>("CurrentLevel", 0);
            set => Save("CurrentLevel", value);
        }
        public static int CurrentEnvironment
        {
            get => GetData<int>("CurrentEnvironment", 0);
            set => Save("CurrentEnvironment", value);
        }
        public static int NewEngelIndex
        {
            get => GetData<int>("NewEngelIndex", 0);
            set => Save("NewEngelIndex", value);
        }
        public static int NewEngelLastLevel
        {
            get => GetData<int>("NewEngelLastLevel", 0);
            set => Save("NewEngelLastLevel", value);
        }
        /// <summary>
        /// The dog cost and type arrays both have five entries while unsaved. Further down, the
        /// WhichStep ints fall back to 0 and the VideoWhich ints to 1.
        /// </summary>
        public static int[] UpgradeDogCosts
        {
            get => GetData<int[]>("UpgradeDogCosts", new int[] { 200, 400, 750, 1200, 1800 });
            set => Save("UpgradeDogCosts", value);
        }
        public static int[] UpgradeDogTypes
        {
            get => GetData<int[]>("UpgradeDogTypes", new int[] { 0, 0, 0, 0, 0 });
            set => Save("UpgradeDogTypes", value);
        }
        public static int UpgradeDogWhichStep
        {
            get => GetData<int>("UpgradeDogWhichStep", 0);
            set => Save("UpgradeDogWhichStep", value);
        }
        public static int UpgradeDogVideoWhich
        {
            get => GetData<int>("UpgradeDogVideoWhich", 1);
            set => Save("UpgradeDogVideoWhich", value);
        }
        /// <summary>
        /// The income cost and reward fallbacks hold five entries each.
        /// </summary>
        public static int[] UpgradeIncomeCosts
        {
            get => GetData<int[]>("UpgradeIncomeCosts", new int[] { 20, 75, 130, 180, 240 });
            set => Save("UpgradeIncomeCosts", value);
        }
        public static int[] UpgradeIncomeRewards
        {
            get => GetData<int[]>("UpgradeIncomeRewards", new int[] { 4, 4, 8, 8, 12 });
            set => Save("UpgradeIncomeRewards", value);
        }
        public static int UpgradeIncomeWhichStep
        {
            get => GetData<int>("UpgradeIncomeWhichStep", 0);
            set => Save("UpgradeIncomeWhichStep", value);
        }
        public static int UpgradeIncomeVideoWhich
        {
            get => GetData<int>("UpgradeIncomeVideoWhich", 1);
            set => Save("UpgradeIncomeVideoWhich", value);
        }
        /// <summary>
        /// The skate arrays all hold eight entries while unsaved.
        /// </summary>
        public static int[] ThemeSkate
        {
            get => GetData<int[]>("ThemeSkate", new int[] { 0, 1, 2, 3, 4, 5, 6, 7 });
            set => Save("ThemeSkate", value);
        }
        public static int[] ThemeSkateTotalVid
        {
            get => GetData<int[]>("ThemeSkateTotalVid", new int[] { 0, 0, 0, 0, 0, 0, 0, 0 });
            set => Save("ThemeSkateTotalVid", value);
        }
        public static int[] ThemeSkateCurrentVid
        {
            get => GetData<int[]>("ThemeSkateCurrentVid", new int[] { 0, 0, 0, 0, 0, 0, 0, 0 });
            set => Save("ThemeSkateCurrentVid", value);
        }
        public static int ChallengeIndex
        {
            get => GetData<int>("ChallengeIndex", 0);
            set => Save("ChallengeIndex", value);
        }
        public static int ChallengeCurrentAmount
        {
            get => GetData<int>("ChallengeCurrentAmount", 0);
            set => Save("ChallengeCurrentAmount", value);
        }
        /// <summary>
        /// Challenges and ChallengeRevenues both hold ten entries while unsaved.
        /// </summary>
        public static int[] Challenges
        {
            get => GetData<int[]>("Challenges", new int[] { 5, 6, 2, 7, 3, 12, 2, 20, 4, 25 });
            set => Save("Challenges", value);
        }
        public static int[] ChallengeRevenues
        {
            get => GetData<int[]>("ChallengeRevenues", new int[] { 300, 250, 350, 230, 300, 400, 350, 700, 550, 650 });
            set => Save("ChallengeRevenues", value);
        }
        public static int[] ThemePlayer
        {
            get => GetData<int[]>("ThemePlayer", new int[] { 0, 1, 2, 3, 4, 5, 6, 7 });
            set => Save("ThemePlayer", value);
        }
        public static int[] ThemePlayer_2
        {
            get => GetData<int[]>("ThemePlayer_2", new int[] { 0, 1, 2, 3, 4, 5, 6, 7 });
            set => Save("ThemePlayer_2", value);
        }
        /// <summary>
        /// Unlike ThemePlayer and ThemePlayer_2, this fallback is all zeros.
        /// </summary>
        public static int[] ThemePlayer_3
        {
            get => GetData<int[]>("ThemePlayer_3", new int[] { 0, 0, 0, 0, 0, 0, 0, 0 });
            set => Save("ThemePlayer_3", value);
        }
        public static int[] ThemeDog
        {
            get => GetData<int[]>("ThemeDog", new int[] { 0, 1, 2, 3, 4 });
            set => Save("ThemeDog", value);
        }
        public static int[] ThemeDog_2
        {
            get => GetData<int[]>("ThemeDog_2", new int[] { 0, 1, 2, 3, 4 });
            set => Save("ThemeDog_2", value);
        }
        /// <summary>
        /// This fallback starts at 4 instead of 0, with five entries.
        /// </summary>
        public static int[] ThemeDog_3
        {
            get => GetData<int[]>("ThemeDog_3", new int[] { 4, 5, 6, 7, 8 });
            set => Save("ThemeDog_3", value);
        }
        public static int[] ThemeDog_2_TotalVid
        {
            get => GetData<int[]>("ThemeDog_2_TotalVid", new int[] { 0, 0, 0, 0, 0 });
            set => Save("ThemeDog_2_TotalVid", value);
        }
        public static int[] ThemeDog_2_CurrentVid
        {
            get => GetData<int[]>("ThemeDog_2_CurrentVid", new int[] { 0, 0, 0, 0, 0 });
            set => Save("ThemeDog_2_CurrentVid", value);
        }
        /// <summary>
        /// This is a nonzero fallback of five entries, matching the length of its CurrentVid
        /// partner.
        /// </summary>
        public static int[] ThemeDog_3_TotalVid
        {
            get => GetData<int[]>("ThemeDog_3_TotalVid", new int[] { 4, 4, 5, 3, 4 });
            set => Save("ThemeDog_3_TotalVid", value);
        }
        public static int[] ThemeDog_3_CurrentVid
        {
            get => GetData<int[]>("ThemeDog_3_CurrentVid", new int[] { 0, 0, 0, 0, 0 });
            set => Save("ThemeDog_3_CurrentVid", value);
        }
        public static int[] ThemePlayerTotalVid
        {
            get => GetData<int[]>("ThemePlayerTotalVid", new int[] {
                    0,0,0,0,0,0,0,0
                });
            set => Save("ThemePlayerTotalVid", value);
        }
        public static int[] ThemePlayerCurrentVid
        {
            get => GetData<int[]>("ThemePlayerCurrentVid", new int[] {
                    0,0,0,0,0,0,0,0
                });
            set => Save("ThemePlayerCurrentVid", value);
        }
        public static int[] ThemePlayer_2_TotalVid
        {
            get => GetData<int[]>("ThemePlayer_2_TotalVid", new int[] {
                    0,0,0,0,0,0,0,0
                });
            set => Save("ThemePlayer_2_TotalVid", value);
        }
        public static int[] ThemePlayer_2_CurrentVid
        {
            get => GetData<int[]>("ThemePlayer_2_CurrentVid", new int[] {
                    0,0,0,0,0,0,0,0
                });
            set => Save("ThemePlayer_2_CurrentVid", value);
        }
        /// <summary>
        /// This is an eight-entry nonzero fallback. A saved array replaces it entirely.
        /// </summary>
        public static int[] ThemePlayer_3_TotalVid
        {
            get => GetData<int[]>("ThemePlayer_3_TotalVid", new int[] {
                    1 ,2 ,3 ,3 ,4 ,3 ,3 ,7
                });
            set => Save("ThemePlayer_3_TotalVid", value);
        }
        public static int[] ThemePlayer_3_CurrentVid
        {
            get => GetData<int[]>("ThemePlayer_3_CurrentVid", new int[] {
                    0,0,0,0,0,0,0,0
                });
            set => Save("ThemePlayer_3_CurrentVid", value);
        }
        public static int SelectedSkate
        {
            get => GetData<int>("SelectedSkate", 0);
            set => Save("SelectedSkate", value);
        }
        public static int SelectedPlayer
        {
            get => GetData<int>("SelectedPlayer", 0);
            set => Save("SelectedPlayer", value);
        }
        /// <summary>
        /// The second and third player selections fall back to 1 and 2, like the character and
        /// crate selections.
        /// </summary>
        public static int SelectedPlayer_2
        {
            get => GetData<int>("SelectedPlayer_2", 1);
            set => Save("SelectedPlayer_2", value);
        }
        public static int SelectedPlayer_3
        {
            get => GetData<int>("SelectedPlayer_3", 2);

            set => Save("SelectedPlayer_3", value);
        }
        public static int SelectedCrate
        {
            get => GetData<int>("SelectedCrate", 0);
            set => Save("SelectedCrate", value);
        }
        /// <summary>
        /// Five zeros while unsaved.
        /// </summary>
        public static int[] DogLevels
        {
            get => GetData<int[]>("DogLevels", new int[] { 0, 0, 0, 0, 0 });
            set => Save("DogLevels", value);
        }
        public static int UnlockGoldCount
        {
            get => GetData<int>("UnlockGoldCount", 0);
            set => Save("UnlockGoldCount", value);
        }
        public static int FillBarAmount
        {
            get => GetData<int>("FillBarAmount", 0);
            set => Save("FillBarAmount", value);
        }
        /// <summary>
        /// This is a single PlayerPrefs string, not an array. Its comma-separated fallback goes
        /// through the String branch of GetData and SetString, and never through BinarySave_Helper.
        /// </summary>
        public static string FillBarOlanlar
        {
            get => GetData<string>("FillBarOlanlar", "0,0,0,0,0");
            set => Save("FillBarOlanlar", value);
        }
        public static int FillBarIncAmount
        {
            get => GetData<int>("FillBarIncAmount", 0);
            set => Save("FillBarIncAmount", value);
        }
        public static int FillBarIncAmount_first
        {
            get => GetData<int>("FillBarIncAmount_first", 0);
            set => Save("FillBarIncAmount_first", value);
        }
        /// <summary>
        /// While unsaved, each read returns the current clock time, so two reads can differ. Once
        /// set, the stored instant comes back through the DateTime branch of GetData.
        /// </summary>
        public static DateTime LastEnterTime
        {
            get => GetData<DateTime>("LastEnterTime", DateTime.Now);
            set => Save("LastEnterTime", value);
        }
        public static int RateboxAppearLevel
        {
            get => GetData<int>("RateboxAppearLevel", 0);
            set => Save("RateboxAppearLevel", value);
        }
        public static int RateboxLaterHourCount
        {
            get => GetData<int>("RateboxLaterHourCount", 0);
            set => Save("RateboxLaterHourCount", value);
        }
        /// <summary>
        /// Bools are stored as the int 1 or 0 and read back through the Boolean branch of GetData.
        /// </summary>
        public static bool IsVibrationOpen
        {
            get => GetData<bool>("IsVibrationOpen", false);
            set => Save("IsVibrationOpen", value);
        }
        public static bool IsSoundOpen
        {
            get => GetData<bool>("IsSoundOpen", false);
            set => Save("IsSoundOpen", value);
        }
        /// <summary>
        /// Reads false both on a fresh install and after false was saved. Only HasKey("FirstOpen")
        /// tells the two cases apart.
        /// </summary>
        public static bool FirstOpen
        {
            get => GetData<bool>("FirstOpen", false);
            set => Save("FirstOpen", value);
        }
        public static bool IsUnlockedButtonUsed
        {
            get => GetData<bool>("IsUnlockedButtonUsed", false);
            set => Save("IsUnlockedButtonUsed", value);
        }
        /// <summary>
        /// The fallback argument is evaluated before GetData runs. Each read of these three
        /// therefore reaches MonoSingleton&lt;GameData&gt;.Me.ADSSettings, even when a saved value
        /// exists.
        /// </summary>
        public static int AdsStartsFrom
        {
            // These three getters read the PlayerPrefs keys their setters write, and the live ad
            // settings from GameData while nothing is saved.
            get => GetData<int>("AdsStartsFrom", MonoSingleton<GameData>.Me.ADSSettings.AdsStartsFrom);
            set => Save("AdsStartsFrom", value);
        }
        /// <summary>
        /// Stored with SetFloat and read with GetFloat, so it must stay a float on both sides.
        /// </summary>
        public static float AdsTime
        {
            get => GetData<float>("AdsTime", MonoSingleton<GameData>.Me.ADSSettings.AdsTime);
            set => Save("AdsTime", value);
        }
        public static int AdsLevelStep
        {
            get => GetData<int>("AdsLevelStep", MonoSingleton<GameData>.Me.ADSSettings.AdsLevelStep);
            set => Save("AdsLevelStep", value);
        }
        /// <summary>
        /// This is the only bool here that reads true while unsaved.
        /// </summary>
        public static bool IsAdActive
        {
            get => GetData<bool>("IsAdActive", true);
            set => Save("IsAdActive", value);
        }
        public static bool IsVIPRemoveAdsActive
        {
            get => GetData<bool>("IsVIPRemoveAdsActive", false);
            set => Save("IsVIPRemoveAdsActive", value);
        }
        public static bool IsVIPSubscribed
        {
            get => GetData<bool>("IsVIPSubscribed", false);
            set => Save("IsVIPSubscribed", value);
        }
        /// <summary>
        /// Both VIP dates read the current time while unsaved, just like LastEnterTime.
        /// </summary>
        public static DateTime VIPLastGivenDate
        {
            get => GetData<DateTime>("VIPLastGivenDate", DateTime.Now);
            set => Save("VIPLastGivenDate", value);
        }
        public static DateTime VIPPurchasedDate
        {
            get => GetData<DateTime>("VIPPurchasedDate", DateTime.Now);
            set => Save("VIPPurchasedDate", value);
        }
        public static string VIPPrice
        {
            get => GetData<string>("VIPPrice", "$%");
            set => Save("VIPPrice", value);
        }
        public static int GoldCountAfterVideoX
        {
            get => GetData<int>("GoldCountAfterVideoX", 0);
            set => Save("GoldCountAfterVideoX", value);
        }
        public static int ClaimGoldX
        {
            get => GetData<int>("ClaimGoldX", 0);
            set => Save("ClaimGoldX", value);
        }
        public static int DayCompleteClaimGoldX
        {
            get => GetData<int>("DayCompleteClaimGoldX", 0);
            set => Save("DayCompleteClaimGoldX", value);
        }
        public static int GoldCountAfterLevelComp
        {
            get => GetData<int>("GoldCountAfterLevelComp", 0);
            set => Save("GoldCountAfterLevelComp", value);
        }
        /// <summary>
        /// Setting this replaces the total. For example, with 50 stored, Save("GoldCount", 25,
        /// true) reads 50 and writes 75.
        /// </summary>
        public static int GoldCount
        {
            get => GetData<int>("GoldCount", 0);
            set => Save("GoldCount", value);
        }
        public static int KeyCount
        {
            get => GetData<int>("KeyCount", 0);
            set => Save("KeyCount", value);
        }
        /// <summary>
        /// Empty while unsaved. Assigning an empty array writes nothing, because the int[] Save
        /// skips zero-length arrays, so any array already stored stays.
        /// </summary>
        public static int[] SonKeyLeveli
        {
            get => GetData<int[]>("SonKeyLeveli", new int[] { });
            set => Save("SonKeyLeveli", value);
        }
        /// <summary>
        /// Reads an int under any key the caller names, with 0 when the key is absent.
        /// </summary>
        public static int GetLevelInfo(string name)
        {
            int skore = DataModel.GetData<int>(name, 0, false); ;
            return skore;
        }
        /// <summary>
        /// Same read as GetLevelInfo, but an absent key yields 10.
        /// </summary>
        public static int GetLevelMessage(string name)
        {
            int elmas = DataModel.GetData<int>(name, 10, false);
            return elmas;
        }
        public static void SaveLevelMessage(string name)
        {
        }
        /// <summary>
        /// Writes 0 through the int Save overload instead of deleting the key. Afterwards HasKey
        /// stays true, so GetLevelMessage on that name returns 0, not its fallback 10.
        /// </summary>
        public static void ResetData(string name)
        {
            DataModel.Save(name, 0, false, false);
        }
        /// <summary>
        /// Decodes the value stored under key as T, with defaultValue standing in while nothing is
        /// stored. The fallback has to be boxed as the type its branch unboxes or converts, for
        /// example a bool for GetData&lt;bool&gt;, or the cast throws.
        /// </summary>
        private static T GetData<T>(string key, object defaultValue, bool reset = false)
        {
            // Arrays and other non-string reference types land on TypeCode.Object. Primitive types
            // with no case here, such as long or double, reach the default branch and return
            // default(T) without reading PlayerPrefs.
            switch (Type.GetTypeCode(typeof(T)))
            {
                case TypeCode.Int32:

                    // Convert.ToInt32 turns the boxed fallback into an int for GetInt, and
                    // ChangeType boxes the result back as T.
                    return (T)Convert.ChangeType(PlayerPrefs.GetInt(key, Convert.ToInt32(defaultValue)), typeof(T));


                case TypeCode.Single:

                    // Floats use GetFloat, so a key written with SetInt is not read back here as
                    // its int value.
                    return (T)Convert.ChangeType(PlayerPrefs.GetFloat(key, Convert.ToSingle(defaultValue)), typeof(T));

                case TypeCode.Boolean:

                    // Only a stored 1 reads as true. For example, a stored 2 or 0 reads false, and
                    // a missing key takes the fallback mapped to 1 or 0.
                    return (T)Convert.ChangeType(PlayerPrefs.GetInt(key, (bool)defaultValue ? 1 : 0) == 1, typeof(T));

                case TypeCode.DateTime:

                    // The fallback DateTime is turned into its ToBinary long as decimal text.
                    // Stored or fallback, the text is parsed with ToInt64 and rebuilt with
                    // FromBinary, so an unsaved key returns the same instant it was given.
                    string lastEntertime = PlayerPrefs.GetString(key, ((DateTime)defaultValue).ToBinary().ToString());
                    return (T)Convert.ChangeType(DateTime.FromBinary(Convert.ToInt64(lastEntertime)), typeof(T));

                case TypeCode.String:

                    // The fallback is cast to string, so it has to be a string or null.
                    return (T)Convert.ChangeType(PlayerPrefs.GetString(key, (string)defaultValue), typeof(T));

                case TypeCode.Object:

                    // With nothing under key, the exact fallback object is returned. Since the
                    // properties build a new array on each call, changes to it are stored only
                    // when the array is assigned back through a setter.
                    if (!PlayerPrefs.HasKey(key)) return (T)defaultValue;
                    BinarySave_Helper bcs = default(BinarySave_Helper);
                    // The loader follows the fallback's runtime type, not T. A fallback of any
                    // other type, for example a List, ends in default(T), which is null for array
                    // types.
                    if (defaultValue.GetType() == typeof(string[]))
                    {
                        string[] sresult = bcs.LoadArrayS(key);
                        return (T)Convert.ChangeType(sresult, typeof(T));
                    }
                    else if (defaultValue.GetType() == typeof(int[]))
                    {

                        int[] sresult = bcs.LoadArrayI(key);

                        return (T)Convert.ChangeType(sresult, typeof(T));
                    }
                    else if (defaultValue.GetType() == typeof(int[][]))
                    {
                        int[][] sresult = bcs.LoadArray_2xI(key);

                        return (T)Convert.ChangeType(sresult, typeof(T));
                    }
                    else if (defaultValue.GetType() == typeof(float[]))
                    {
                        float[] sresult = bcs.LoadArrayF(key);

                        return (T)Convert.ChangeType(sresult, typeof(T));
                    }
                    else if (defaultValue.GetType() == typeof(bool[]))
                    {
                        bool[] sresult = bcs.LoadArrayB(key);

                        return (T)Convert.ChangeType(sresult, typeof(T));
                    }
                    else return default(T);
                // Reached for types with no case above. Nothing is read and default(T) comes back.
                default:
                    return default(T);
            }
        }
        /// <summary>
        /// With isDefault true the value goes only into the defaults dictionary, and PlayerPrefs is
        /// left untouched. With isIncrement true the current float (0 if absent) is added first,
        /// for example 1.5 stored plus 2 gives 3.5.
        /// </summary>
        public static void Save(string key, float value, bool isIncrement = false, bool isDefault = false)
        {
            if (isDefault)
            {
                defaults[key] = value;
                return;
            }
            PlayerPrefs.SetFloat(key, isIncrement ? GetData<float>(key, 0) + value : value);
        }
        /// <summary>
        /// Int writes follow the same rules as the float version. For example, with nothing stored,
        /// Save("KeyCount", 3, true) reads the fallback 0 and writes 3.
        /// </summary>
        public static void Save(string key, int value, bool isIncrement = false, bool isDefault = false)
        {
            if (isDefault)
            {
                defaults[key] = value;
                return;
            }
            PlayerPrefs.SetInt(key, isIncrement ? GetData<int>(key, 0) + value : value);
        }
        /// <summary>
        /// Strings have no increment option: a call either records a default or overwrites the
        /// stored text.
        /// </summary>
        public static void Save(string key, string value, bool isDefault = false)
        {
            if (isDefault)
            {
                defaults[key] = value;
                return;
            }
            PlayerPrefs.SetString(key, value);
        }
        public static void SaveAtIndex(string key, string value, int index = 0)
        {
            // The eight-entry default selects the string[] loader, and is the array while nothing is
            // saved under the key.
            string[] keyArray = DataModel.GetData<string[]>(key, new string[] { "null", "null", "null", "null", "null", "null", "null", "null" }, false); ;
            // The index must fit the loaded array. With nothing saved, the fallback has eight
            // entries, so index 8 throws IndexOutOfRangeException.
            keyArray[index] = value;
            // The whole array is saved again, not just the changed element.
            Save(key, keyArray, false);
        }
        /// <summary>
        /// With nothing saved, the array is the five-entry fallback, so index 4 is the last that
        /// fits. The changed array is saved whole through the int[] Save.
        /// </summary>
        public static void SaveAtIndex(string key, int value, int index = 0)
        {
            int[] keyArray = DataModel.GetData<int[]>(key, new int[] { 0, 0, 0, 0, 0 }, false); ;
            keyArray[index] = value;
            Save(key, keyArray, false);
        }
        /// <summary>
        /// The float fallback has eight entries, so indices 0 to 7 fit while nothing is saved.
        /// </summary>
        public static void SaveAtIndex(string key, float value, int index = 0)
        {
            float[] keyArray = DataModel.GetData<float[]>(key, new float[] { 0, 0, 0, 0, 0, 0, 0, 0 }, false); ;
            keyArray[index] = value;
            Save(key, keyArray, false);
        }
        /// <summary>
        /// The bool fallback has eight entries. Any index outside the loaded array throws before
        /// anything is written.
        /// </summary>
        public static void SaveAtIndex(string key, bool value, int index = 0)
        {
            bool[] keyArray = DataModel.GetData<bool[]>(key, new bool[] { false, false, false, false, false, false, false, false }, false);
            keyArray[index] = value;
            Save(key, keyArray, false);
        }
        /// <summary>
        /// Non-empty arrays go to BinarySave_Helper.SaveArray. A zero-length array writes nothing,
        /// so any array already stored under key remains.
        /// </summary>
        public static void Save(string key, string[] value, bool isDefault = false)
        {
            if (isDefault)
            {
                if (value.Length > 0)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        defaults[key + "_" + i] = value[i];
                    }
                }
            }
            if (value.Length > 0)
            {
                BinarySave_Helper bcs = default(BinarySave_Helper);
                bcs.SaveArray(key, value);
            }
        }
        /// <summary>
        /// Same rules as the string[] version: only non-empty arrays reach the helper, so setting
        /// an int[] property to an empty array leaves the stored one in place.
        /// </summary>
        public static void Save(string key, int[] value, bool isDefault = false)
        {
            if (isDefault)
            {
                if (value.Length > 0)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        defaults[key + "_" + i] = value[i];
                    }
                }
            }
            if (value.Length > 0)
            {
                BinarySave_Helper bcs = default(BinarySave_Helper);
                bcs.SaveArray(key, value);
            }
        }
        /// <summary>
        /// Jagged arrays follow the same non-empty rule and are read back by the int[][] branch of
        /// GetData.
        /// </summary>
        public static void Save(string key, int[][] value, bool isDefault = false)
        {
            if (isDefault)
            {
                if (value.Length > 0)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        defaults[key + "_" + i] = value[i];
                    }
                }
            }
            if (value.Length > 0)
            {
                BinarySave_Helper bcs = default(BinarySave_Helper);
                bcs.SaveArray(key, value);
            }
        }
        /// <summary>
        /// There is no length check here: the helper receives the array even when it is empty.
        /// </summary>
        public static void Save(string key, float[] value, bool isDefault = false)
        {
            if (isDefault)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    defaults[key + "_" + i] = value[i];
                }
            }
            BinarySave_Helper bcs = default(BinarySave_Helper);
            bcs.SaveArray(key, value);
        }
        /// <summary>
        /// Like the float[] version, any length is passed on to the helper.
        /// </summary>
        public static void Save(string key, bool[] value, bool isDefault = false)
        {
            if (isDefault)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    defaults[key + "_" + i] = value[i];
                }
            }
            BinarySave_Helper bcs = default(BinarySave_Helper);
            bcs.SaveArray(key, value);
        }
        /// <summary>
        /// Writes the ToBinary value as decimal text, the same form the DateTime branch of GetData
        /// parses.
        /// </summary>
        public static void Save(string key, System.DateTime value, bool isDefault = false)
        {
            if (isDefault)
            {
                defaults[key] = value;
                return;
            }
            PlayerPrefs.SetString(key, value.ToBinary().ToString());
        }
        /// <summary>
        /// Writes 1 for true and 0 for false, matching the Boolean branch of GetData, which treats
        /// only 1 as true.
        /// </summary>
        public static void Save(string key, bool value, bool isDefault = false)
        {
            if (isDefault)
            {
                defaults[key] = value;
                return;
            }
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
        /// <summary>
        /// Tells a saved value apart from a getter's fallback, since both read the same way.
        /// </summary>
        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }
        /// <summary>
        /// Removes one PlayerPrefs key. The next read through its property returns the fallback
        /// again.
        /// </summary>
        public static void Clear(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
        /// <summary>
        /// PlayerPrefs.DeleteAll removes every PlayerPrefs key of the app, not only the ones named
        /// in this class.
        /// </summary>
        public static void ClearAll()
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
