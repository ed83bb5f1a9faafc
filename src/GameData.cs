/************************************************************************************
 *                                   GameData
 ************************************************************************************
 * Store global game varaibles, static which means all classes have access to read
 * and write to these variables.
 ************************************************************************************/
using UnityEngine;

/// <summary>
/// A plain class, not a MonoBehaviour, reached only through static members and nested classes. Most
/// values are properties backed by PlayerPrefs keys: each get reads storage and each set writes it,
/// with no cached copy in between.
/// </summary>
public class GameData
{
    //GAME =========================
    public static string GameName = "Pseed Boat Racing";
    public static string GameBundleId = "com.SpeedBoat.Racing";
    public static string GameVersion = "1.0.0";

    public class StoreUrls
    {
        public static string GooglePlay = "https://play.google.com/store/apps/details?id=com.SpeedBoat.Racing";
        public static string iTunes = string.Empty;
        public static string Amazon = string.Empty;
    }

    //CURRENCIES ======================
    public class Currencies
    {
        /// <summary>
        /// The same key is used by both the getter and the setter. Changing it leaves any balance
        /// saved under the old key unread, so players would fall back to the default.
        /// </summary>
        static string key_creds = "currency_creds";

        public static int Credits
        {
            get
            {
                // When nothing is stored yet, this returns 100, so a new player starts with 100
                // credits. That default is not written to storage until something assigns Credits.
                return PlayerPrefs.GetInt(key_creds, 100);
            }
            set
            {
                // A compound update such as Credits -= 1000 becomes a GetInt followed by a SetInt
                // on the same key. For example, 1500 stored becomes 500.
                PlayerPrefs.SetInt(key_creds, value);
            }
        }
    }

    //SHOP ==============================
    public class Shop
    {
        #region PRODUCTS
        //Product data to be displayed in the shop.
        public static ShopBoat[] BOATS =
        {
            new ShopBoat() { ID = 0, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 0, Gears = PPArray.GetIntArray("boat_0_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_0_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_0_unlocked", 1) }, //0
            new ShopBoat() { ID = 1, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_1_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_1_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_1_unlocked", 0) }, //1
            new ShopBoat() { ID = 2, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_2_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_2_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_2_unlocked", 0) }, //2
            new ShopBoat() { ID = 3, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_3_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_3_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_3_unlocked", 0) }, //3
            new ShopBoat() { ID = 4, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_4_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_4_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_4_unlocked", 0) }, //4
            new ShopBoat() { ID = 5, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_5_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_5_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_5_unlocked", 0) }, //5
            new ShopBoat() { ID = 6, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_6_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_6_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_6_unlocked", 0) }, //6
            new ShopBoat() { ID = 7, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_7_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_7_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_7_unlocked", 0) }, //7
            new ShopBoat() { ID = 8, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_8_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_8_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_8_unlocked", 0) }, //8
            new ShopBoat() { ID = 9, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_9_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_9_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_9_unlocked", 0) }, //9
            new ShopBoat() { ID = 10, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_10_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_10_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_10_unlocked", 0) }, //10
            new ShopBoat() { ID = 11, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_11_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_11_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_11_unlocked", 0) }, //11
            new ShopBoat() { ID = 12, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_12_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_12_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_12_unlocked", 0) }, //12
            new ShopBoat() { ID = 13, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_13_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_13_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_13_unlocked", 0) }, //13
            new ShopBoat() { ID = 14, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_14_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_14_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_14_unlocked", 0) }, //14
            new ShopBoat() { ID = 15, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_15_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_15_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_15_unlocked", 0) }, //15
            new ShopBoat() { ID = 16, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_16_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_16_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_16_unlocked", 0) }, //16
            new ShopBoat() { ID = 17, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_17_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_17_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_17_unlocked", 0) }, //17
            new ShopBoat() { ID = 18, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_18_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_18_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_18_unlocked", 0) }, //18
            new ShopBoat() { ID = 19, GearMaxs = new int[] { 200, 210, 220, 230, 240 }, MaxAccel = 24, Cost = 1000, Gears = PPArray.GetIntArray("boat_19_gears"), BaseAccel = PlayerPrefs.GetFloat("boat_19_baseaccel", 5), Unlocked = PlayerPrefs.GetInt("boat_19_unlocked", 0) }, //19
        };

        #endregion

        #region PREFS

        public static int ShowAds
        {
            get
            {
                // Returns 1 when nothing has been stored. The value is an int, not a bool, so
                // callers compare it with numbers.
                return PlayerPrefs.GetInt("showads", 1);
            }
            set
            {
                PlayerPrefs.SetInt("showads", value);
            }
        }

        #endregion


        public static int BoatIdx
        {
            get
            {
                // With nothing stored, this defaults to index 0, which is BOATS[0]. That is the
                // only entry with Cost 0 and the only one whose unlocked default in the table is
                // 1.
                return PlayerPrefs.GetInt("boatidx", 0);
            }
            set
            {
                PlayerPrefs.SetInt("boatidx", value);
            }
        }

        /* Base Item class */
        public class ShopBoat
        {
            /// <summary>
            /// ID must be assigned before Unlocked, BaseAccel and Gears in an object initializer,
            /// because those setters build their PlayerPrefs keys from ID. Initializer assignments
            /// run left to right, which is why every BOATS entry lists ID first. If ID came later,
            /// those writes would go to the boat_0_ keys.
            /// </summary>
            public int ID;
            public string Name;
            public string Description;
            public int Cost;
            /// <summary>
            /// This 5-element zero array is only the field default. Every BOATS entry replaces it
            /// with {200, 210, 220, 230, 240}.
            /// </summary>
            public int[] GearMaxs = new int[5];
            public int MaxAccel;

            public int Unlocked
            {
                get
                {
                    // The key is built per boat; for example, ID 7 reads "boat_7_unlocked". The
                    // getter defaults to 0, but the BOATS table reads boat 0 with a default of 1
                    // and assigns that result through this setter. After that, boat 0 reads 1 even
                    // on a fresh install.
                    return PlayerPrefs.GetInt("boat_" + ID + "_unlocked", 0);
                }
                set
                {
                    PlayerPrefs.SetInt("boat_" + ID + "_unlocked", value);
                }
            }

            public float BaseAccel
            {
                get
                {
                    // The getter alone returns 0 for a missing key. Each BOATS entry, however,
                    // reads the key with a default of 5 and writes the result back through the
                    // setter. On a fresh install, every boat's BaseAccel therefore reads 5
                    // afterwards, not 0.
                    return PlayerPrefs.GetFloat("boat_" + ID + "_baseaccel", 0);
                }
                set
                {
                    PlayerPrefs.SetFloat("boat_" + ID + "_baseaccel", value);
                }
            }

            /* Gear Target RPM */
            public int[] Gears
            {
                set
                {
                    // Arrays are stored through PPArray under "boat_<ID>_gears". In the BOATS
                    // table, the value assigned is whatever PPArray.GetIntArray returned for that
                    // same key, so it is written back exactly as it was read.
                    PPArray.SetIntArray("boat_" + ID + "_gears", value);
                }
                get
                {
                    // Each get performs a new PPArray read, so the result reflects the last array
                    // written through the setter.
                    return PPArray.GetIntArray("boat_" + ID + "_gears");
                }
            }
        }
    }

    //PLAYER =================================
    public class PLAYER
    {
        /// <summary>
        /// keyPlayerName and Name are instance members, unlike the static members elsewhere in
        /// GameData, so reading or setting the player name needs a PLAYER instance. The getter
        /// returns "Player" when no name is stored.
        /// </summary>
        string keyPlayerName = "player_name";

        public string Name
        {
            get
            {
                return PlayerPrefs.GetString(keyPlayerName, "Player");
            }
            set
            {
                PlayerPrefs.SetString(keyPlayerName, value);
            }
        }

        /// <summary>
        /// Groups the fixed level table with the stored index of the current level.
        /// </summary>
        public class Campaign
        {
            public class LevelItem
            {
                /// <summary>
                /// ID, Name, Gears, BoatIdx and BaseAccel are plain fields whose values come from
                /// the LEVELS table. Only Score and DidWin are persisted to PlayerPrefs, with keys
                /// built from ID.
                /// </summary>
                public int ID;
                public string Name;
                /// <summary>
                /// Gear values here are floats, while ShopBoat stores its gears as an int array.
                /// </summary>
                public float[] Gears;
                public int BoatIdx;
                public float BaseAccel;

                public float Score
                {
                    get
                    {
                        // The key is per level; for example, ID 4 uses "level_4_score". The getter
                        // returns 0 when no score has been stored.
                        return PlayerPrefs.GetFloat("level_" + ID + "_score", 0);
                    }
                    set
                    {
                        PlayerPrefs.SetFloat("level_" + ID + "_score", value);
                    }
                }

                public int DidWin
                {
                    get
                    {
                        // Stored as an int under "level_<ID>_won"; the getter returns 0 until
                        // something assigns it.
                        return PlayerPrefs.GetInt("level_" + ID + "_won", 0);
                    }
                    set
                    {
                        PlayerPrefs.SetInt("level_" + ID + "_won", value);
                    }
                }
            }

            /// <summary>
            /// In every entry, ID equals its array index, BoatIdx is ID + 1 and BaseAccel is ID +
            /// 5. From ID 2 onward, the Gears start at (ID + 1) × 10 and rise by 10; for example,
            /// ID 5 gives {60, 70, 80, 90, 100} and BaseAccel 10. IDs 0 and 1 use their own gear
            /// spacing.
            /// </summary>
            public static LevelItem[] LEVELS =
            {
                new LevelItem() { ID = 0, Name = string.Empty, Gears = new float[] { 20,40,60,80,100 }, BoatIdx = 1, BaseAccel = 5 },
                new LevelItem() { ID = 1, Name = string.Empty, Gears = new float[] { 30,60,80,100,120 }, BoatIdx = 2, BaseAccel = 6 },
                new LevelItem() { ID = 2, Name = string.Empty, Gears = new float[] { 30,40,50,60,70 }, BoatIdx = 3, BaseAccel = 7 },
                new LevelItem() { ID = 3, Name = string.Empty, Gears = new float[] { 40,50,60,70,80 }, BoatIdx = 4, BaseAccel = 8 },
                new LevelItem() { ID = 4, Name = string.Empty, Gears = new float[] { 50,60,70,80,90 }, BoatIdx = 5, BaseAccel = 9 },
                new LevelItem() { ID = 5, Name = string.Empty, Gears = new float[] { 60,70,80,90,100 }, BoatIdx = 6, BaseAccel = 10 },
                new LevelItem() { ID = 6, Name = string.Empty, Gears = new float[] { 70,80,90,100,110 }, BoatIdx = 7, BaseAccel = 11 },
                new LevelItem() { ID = 7, Name = string.Empty, Gears = new float[] { 80,90,100,110,120 }, BoatIdx = 8, BaseAccel = 12 },
                new LevelItem() { ID = 8, Name = string.Empty, Gears = new float[] { 90,100,110,120,130 }, BoatIdx = 9, BaseAccel = 13 },
                new LevelItem() { ID = 9, Name = string.Empty, Gears = new float[] { 100,110,120,130,140 }, BoatIdx = 10, BaseAccel = 14 },
                new LevelItem() { ID = 10, Name = string.Empty, Gears = new float[] { 110,120,130,140,150 }, BoatIdx = 11, BaseAccel = 15 },
                new LevelItem() { ID = 11, Name = string.Empty, Gears = new float[] { 120,130,140,150,160 }, BoatIdx = 12, BaseAccel = 16 },
                new LevelItem() { ID = 12, Name = string.Empty, Gears = new float[] { 130,140,150,160,170 }, BoatIdx = 13, BaseAccel = 17 },
                new LevelItem() { ID = 13, Name = string.Empty, Gears = new float[] { 140,150,160,170,180 }, BoatIdx = 14, BaseAccel = 18 },
                new LevelItem() { ID = 14, Name = string.Empty, Gears = new float[] { 150,160,170,180,190 }, BoatIdx = 15, BaseAccel = 19 },
                new LevelItem() { ID = 15, Name = string.Empty, Gears = new float[] { 160,170,180,190,200 }, BoatIdx = 16, BaseAccel = 20 },
                new LevelItem() { ID = 16, Name = string.Empty, Gears = new float[] { 170,180,190,200,210 }, BoatIdx = 17, BaseAccel = 21 },
                new LevelItem() { ID = 17, Name = string.Empty, Gears = new float[] { 180,190,200,210,220 }, BoatIdx = 18, BaseAccel = 22 },
                new LevelItem() { ID = 18, Name = string.Empty, Gears = new float[] { 190,200,210,220,230 }, BoatIdx = 19, BaseAccel = 23 },
                new LevelItem() { ID = 19, Name = string.Empty, Gears = new float[] { 200,210,220,230,240 }, BoatIdx = 20, BaseAccel = 24 },
            };

            /// <summary>
            /// This is a static property despite its m_ prefix. It is stored under "currentlevel"
            /// and defaults to 0, which is LEVELS[0], when nothing is stored.
            /// </summary>
            public static int m_CurrentLevelIdx
            {
                get
                {
                    return PlayerPrefs.GetInt("currentlevel", 0);
                }
                set
                {
                    PlayerPrefs.SetInt("currentlevel", value);
                }
            }
        }
    }
}
