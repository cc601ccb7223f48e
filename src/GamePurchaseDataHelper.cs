/*
 * Keeps the player's purchase state (ownership flags, three item levels, credit and tissue totals
 * and the selected skin) as separate PlayerPrefs integers, one key per value. Whole-record writes
 * all end in Update: Insert calls it directly, and Clear calls Insert with zero values.
 * CreateTable and DropTable therefore both just reset every key. GetData reads every key back into
 * one GamePurchaseData, while the single-field methods each touch one key. Counters are changed by
 * reading the current int, adjusting it and writing it back, and booleans are stored as 1 or 0.
 */
using UnityEngine;

public static class GamePurchaseDataHelper {
    /// <summary>
    /// Upper bound for belt, shoes and necktie levels in UpdateLevelUp: a level already at 5 is not
    /// raised further.
    /// </summary>
    private const int MaxItemLevel = 5;
    private static string _cmdCreateTable = "CREATE TABLE t_GamePurchaseData (no INTEGER PRIMARY KEY, haveDiaper BOOLEAN, beltLevel INTEGER, shoesLevel INTEGER, neckTieLevel INTEGER, haveYoga BOOLEAN, haveMarathoner BOOLEAN, haveMummy BOOLEAN, haveCat BOOLEAN, haveAlien BOOLEAN, haveSanta BOOLEAN, totalCredits INTEGER, selectedSkin INTEGER, totalTissues INTEGER);";
    private static string _cmdInsert = "INSERT INTO t_GamePurchaseData (no, haveDiaper, beltLevel, shoesLevel, neckTieLevel, haveYoga, haveMarathoner, haveMummy, haveCat, haveAlien, haveSanta, totalCredits, selectedSkin, totalTissues) VALUES(1, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?);";
    private static string _cmdUpdate = "UPDATE t_GamePurchaseData SET haveDiaper = ?, beltLevel = ?, shoesLevel = ?, neckTieLevel = ?, haveYoga = ?, haveMarathoner = ?, haveMummy = ?, haveCat = ?, haveAlien = ?, haveSanta = ?, totalCredits = ?, selectedSkin = ?, totalTissues = ? WHERE no = 1;";
    private static string _cmdClear = "UPDATE t_GamePurchaseData SET  haveDiaper = 0, beltLevel = 0, shoesLevel = 0, neckTieLevel = 0, haveYoga = 0, haveMarathoner = 0, haveMummy = 0, haveCat = 0, haveAlien = 0, haveSanta = 0, totalCredits = 0, selectedSkin = 0, totalTissues = 0  WHERE no = 1;";
    private static string _cmdGetSelectedSkin = "SELECT selectedSkin FROM t_GamePurchaseData WHERE no = 1;";
    private static string _cmdSelect = "SELECT * FROM t_GamePurchaseData WHERE no = 1 ORDER BY no ASC;";
    private static string _cmdUpdateSelectedSkin = "UPDATE t_GamePurchaseData SET selectedSkin = ? WHERE no = 1;";
    private static string _cmdUpdateHaveDiaper = "UPDATE t_GamePurchaseData SET haveDiaper = ? WHERE no = 1;";
    private static string _cmdUpdateHaveYoga = "UPDATE t_GamePurchaseData SET haveYoga = ? WHERE no = 1;";
    private static string _cmdUpdateHaveMarathoner = "UPDATE t_GamePurchaseData SET haveMarathoner = ? WHERE no = 1;";
    private static string _cmdUpdateHaveMummy = "UPDATE t_GamePurchaseData SET haveMummy = ? WHERE no = 1;";
    private static string _cmdUpdateHaveCat = "UPDATE t_GamePurchaseData SET haveCat = ? WHERE no = 1;";
    private static string _cmdUpdateHaveAlien = "UPDATE t_GamePurchaseData SET haveAlien = ? WHERE no = 1;";
    private static string _cmdUpdateHaveSanta = "UPDATE t_GamePurchaseData SET haveSanta = ? WHERE no = 1;";
    private static string _cmdUpdateTotalCredits = "UPDATE t_GamePurchaseData SET totalCredits = ? WHERE no = 1;";
    private static string _cmdAddCredits = "UPDATE t_GamePurchaseData SET totalCredits = totalCredits + ? WHERE no = 1;";
    private static string _cmdDischargeCredits = "UPDATE t_GamePurchaseData SET totalCredits = totalCredits - ? WHERE no = 1;";
    private static string _cmdUpdateTotalTissues = "UPDATE t_GamePurchaseData SET totalTissues = ? WHERE no = 1;";
    private static string _cmdAddTissues = "UPDATE t_GamePurchaseData SET totalTissues = totalTissues + ? WHERE no = 1;";
    private static string _cmdDischargeTissues = "UPDATE t_GamePurchaseData SET totalTissues = totalTissues - ? WHERE no = 1;";
    private static string _cmdDropTable = "DROP TABLE t_GamePurchaseData;";

    /// <summary>
    /// Has the same effect as Clear: every purchase key is overwritten with its zero value, so
    /// calling it when data already exists wipes that data.
    /// </summary>
    public static void CreateTable() {
        Clear();
    }

    /// <summary>
    /// Writes all thirteen values exactly as Update does; there is no separate insert path, so a
    /// second call simply overwrites the first.
    /// </summary>
    public static void Insert(bool haveDiaper, int beltLevel, int shoesLevel, int neckTieLevel, bool haveYoga, bool haveMarathoner, bool haveMummy, bool haveCat, bool haveAlien, bool haveSanta, uint totalCredits, uint totalTissues, SkinTypes selectedSkin) {
        Update(haveDiaper, beltLevel, shoesLevel, neckTieLevel, haveYoga, haveMarathoner, haveMummy, haveCat, haveAlien, haveSanta, totalCredits, totalTissues, selectedSkin);
    }

    /// <summary>
    /// Each argument goes to the PlayerPrefs key of the same name, and the parameter order puts
    /// totalTissues before selectedSkin. The uint totals are cast to int, so in the default
    /// unchecked context a value above int.MaxValue is stored as a negative number, and GetData's
    /// uint cast restores the same bits. selectedSkin is stored as its enum's underlying int.
    /// </summary>
    public static void Update(bool haveDiaper, int beltLevel, int shoesLevel, int neckTieLevel, bool haveYoga, bool haveMarathoner, bool haveMummy, bool haveCat, bool haveAlien, bool haveSanta, uint totalCredits, uint totalTissues, SkinTypes selectedSkin) {
        PlayerPrefs.SetInt("haveDiaper", haveDiaper ? 1 : 0);
        PlayerPrefs.SetInt("beltLevel", beltLevel);
        PlayerPrefs.SetInt("shoesLevel", shoesLevel);
        PlayerPrefs.SetInt("neckTieLevel", neckTieLevel);
        PlayerPrefs.SetInt("haveYoga", haveYoga ? 1 : 0);
        PlayerPrefs.SetInt("haveMarathoner", haveMarathoner ? 1 : 0);
        PlayerPrefs.SetInt("haveMummy", haveMummy ? 1 : 0);
        PlayerPrefs.SetInt("haveCat", haveCat ? 1 : 0);
        PlayerPrefs.SetInt("haveAlien", haveAlien ? 1 : 0);
        PlayerPrefs.SetInt("haveSanta", haveSanta ? 1 : 0);
        PlayerPrefs.SetInt("totalCredits", (int)totalCredits);
        PlayerPrefs.SetInt("selectedSkin", (int)selectedSkin);
        PlayerPrefs.SetInt("totalTissues", (int)totalTissues);
    }

    /// <summary>
    /// Resets every key to its zero state: all flags 0, all levels 0, both totals 0 and the skin
    /// SkinTypes.Normal.
    /// </summary>
    public static void Clear() {
        Insert(false, 0, 0, 0, false, false, false, false, false, false, 0, 0, SkinTypes.Normal);
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so before anything is written this yields
    /// all-false flags, zero levels and totals, and skin value 0. A flag reads as true only when
    /// its stored int is exactly 1.
    /// </summary>
    public static GamePurchaseData GetData() {
        return new GamePurchaseData{haveDiaper = PlayerPrefs.GetInt("haveDiaper") == 1 ? true : false, beltLevel = PlayerPrefs.GetInt("beltLevel"),
            shoesLevel = PlayerPrefs.GetInt("shoesLevel"), neckTieLevel = PlayerPrefs.GetInt("neckTieLevel"),
            haveYoga = PlayerPrefs.GetInt("haveYoga") == 1 ? true : false, haveMarathoner = PlayerPrefs.GetInt("haveMarathoner") == 1 ? true : false,
            haveMummy = PlayerPrefs.GetInt("haveMummy") == 1 ? true : false, haveCat = PlayerPrefs.GetInt("haveCat") == 1 ? true : false,
            haveAlien = PlayerPrefs.GetInt("haveAlien") == 1 ? true : false, haveSanta = PlayerPrefs.GetInt("haveSanta") == 1 ? true : false,
            totalCredits = (uint)PlayerPrefs.GetInt("totalCredits"), selectedSkin = (SkinTypes)PlayerPrefs.GetInt("selectedSkin"),
            totalTissues = (uint)PlayerPrefs.GetInt("totalTissues")};
    }

    /// <summary>
    /// Changes only the selected skin and leaves every other key as it is.
    /// </summary>
    public static void UpdateSelectedSkin(SkinTypes selectedSkin) {
        PlayerPrefs.SetInt("selectedSkin", (int)selectedSkin);
    }

    /// <summary>
    /// Each UpdateHave method rewrites one ownership flag as 1 or 0 and leaves all other keys
    /// untouched.
    /// </summary>
    public static void UpdateHaveDiaper(bool haveDiaper) {
        PlayerPrefs.SetInt("haveDiaper", haveDiaper ? 1 : 0);
    }

    public static void UpdateHaveYoga(bool haveYoga) {
        PlayerPrefs.SetInt("haveYoga", haveYoga ? 1 : 0);
    }

    public static void UpdateHaveMarathoner(bool haveMarathoner) {
        PlayerPrefs.SetInt("haveMarathoner", haveMarathoner ? 1 : 0);
    }

    public static void UpdateHaveMummy(bool haveMummy) {
        PlayerPrefs.SetInt("haveMummy", haveMummy ? 1 : 0);
    }

    public static void UpdateHaveCat(bool haveCat) {
        PlayerPrefs.SetInt("haveCat", haveCat ? 1 : 0);
    }

    public static void UpdateHaveAlien(bool haveAlien) {
        PlayerPrefs.SetInt("haveAlien", haveAlien ? 1 : 0);
    }

    public static void UpdateHaveSanta(bool haveSanta) {
        PlayerPrefs.SetInt("haveSanta", haveSanta ? 1 : 0);
    }

    /// <summary>
    /// Raises one item's level by one and stops at MaxItemLevel: a belt at 4 becomes 5, and a belt
    /// at 5 stays 5. A level that was never written reads as 0, so the first call stores 1. Item
    /// types other than Belt, Shoes and Necktie match no case and change nothing.
    /// </summary>
    public static void UpdateLevelUp(GamePurchaseDataTask.ItemType itemType) {
        switch (itemType) {
            case GamePurchaseDataTask.ItemType.Belt:
                int current = PlayerPrefs.GetInt("beltLevel");
                if (current < MaxItemLevel) {
                    PlayerPrefs.SetInt("beltLevel", (int)current + 1);
                }
                break;
            case GamePurchaseDataTask.ItemType.Shoes:
                // current is declared in the Belt section, and C# switch sections share one scope,
                // so the later cases assign to the same variable.
                current = PlayerPrefs.GetInt("shoesLevel");
                if (current < MaxItemLevel) {
                    PlayerPrefs.SetInt("shoesLevel", (int)current + 1);
                }
                break;
            case GamePurchaseDataTask.ItemType.Necktie:
                current = PlayerPrefs.GetInt("neckTieLevel");
                if (current < MaxItemLevel) {
                    PlayerPrefs.SetInt("neckTieLevel", (int)current + 1);
                }
                break;
        }
    }

    /// <summary>
    /// Overwrites the total outright, unlike AddCredits and DischargeCredits, which adjust the
    /// stored value.
    /// </summary>
    public static void UpdateTotalCredits(uint credits) {
        PlayerPrefs.SetInt("totalCredits", (int)credits);
    }

    /// <summary>
    /// Read, add and write back: a stored 100 plus 30 stores 130. The sum is int arithmetic, so in
    /// an unchecked context a result past int.MaxValue wraps to a negative number.
    /// </summary>
    public static void AddCredits(uint credits) {
        int totalCredits = PlayerPrefs.GetInt("totalCredits");
        PlayerPrefs.SetInt("totalCredits", (int)totalCredits + (int)credits);
    }

    /// <summary>
    /// Nothing keeps the result at or above zero: 10 minus 30 stores -20, which GetData's uint cast
    /// reads back as 4294967276.
    /// </summary>
    public static void DischargeCredits(uint credits) {
        int totalCredits = PlayerPrefs.GetInt("totalCredits");
        PlayerPrefs.SetInt("totalCredits", (int)totalCredits - (int)credits);
    }

    /// <summary>
    /// Sets the tissue total outright. AddTissues and DischargeTissues below use the same read,
    /// adjust and write steps as the credit methods, with the same int wrapping and negative
    /// results.
    /// </summary>
    public static void UpdateTotalTissues(uint totalTissues) {
        PlayerPrefs.SetInt("totalTissues", (int)totalTissues);
    }

    public static void AddTissues(uint tissues) {
        int totalTissues = PlayerPrefs.GetInt("totalTissues");
        PlayerPrefs.SetInt("totalTissues", (int)totalTissues + (int)tissues);
    }

    public static void DischargeTissues(uint tissues) {
        int totalTissues = PlayerPrefs.GetInt("totalTissues");
        PlayerPrefs.SetInt("totalTissues", (int)totalTissues - (int)tissues);
    }

    /// <summary>
    /// Like CreateTable, this resets every key through Clear rather than deleting any, so GetData
    /// afterwards returns the zero state.
    /// </summary>
    public static void DropTable() {
        Clear();
    }
}
