/// <summary>
/// Purchase entry point; every call hands on to GamePurchaseDataHelper and PlayerPrefs.
/// </summary>
public class GamePurchaseDataTask : GameDataInstance<GamePurchaseDataTask, GamePurchaseData> {
    /// <summary>
    /// The levelled items that LevelUp hands to GamePurchaseDataHelper.UpdateLevelUp.
    /// </summary>
    public enum ItemType {
        Belt,
        Shoes,
        Necktie
    }

    public GamePurchaseData GetData() {
        // Returns the helper's record as it is; this class has no call that saves such an object,
        // so changes go through the Set, Add and LevelUp calls.
        return GamePurchaseDataHelper.GetData();
    }

    public SkinTypes GetSkin() {
        // Each getter calls GetData afresh and keeps nothing between calls.
        return GamePurchaseDataHelper.GetData().selectedSkin;
    }

    public uint GetTotalCredits() {
        return GamePurchaseDataHelper.GetData().totalCredits;
    }

    public uint GetTotalTissues() {
        return GamePurchaseDataHelper.GetData().totalTissues;
    }

    public void LevelUp(ItemType itemType) {
        GamePurchaseDataHelper.UpdateLevelUp(itemType);
    }

    public void SetHaveDiaper(bool have) {
        GamePurchaseDataHelper.UpdateHaveDiaper(have);
    }

    public void SetHaveYoga(bool have) {
        GamePurchaseDataHelper.UpdateHaveYoga(have);
    }

    public void SetHaveMarathoner(bool have) {
        GamePurchaseDataHelper.UpdateHaveMarathoner(have);
    }

    public void SetHaveMummy(bool have) {
        GamePurchaseDataHelper.UpdateHaveMummy(have);
    }

    public void SetHaveCat(bool have) {
        GamePurchaseDataHelper.UpdateHaveCat(have);
    }

    public void SetHaveAlien(bool have) {
        GamePurchaseDataHelper.UpdateHaveAlien(have);
    }

    public void SetHaveSanta(bool have) {
        GamePurchaseDataHelper.UpdateHaveSanta(have);
    }

    /// <summary>
    /// A skin bought (have true) is also worn from then on.
    /// </summary>
    public void SetHaveSkin(SkinTypes skin, bool have) {
        // Normal matches no case, so for it only the selection below can change.
        switch (skin) {
            case SkinTypes.Yoga:
                SetHaveYoga(have);
                break;
            case SkinTypes.Marathoner:
                SetHaveMarathoner(have);
                break;
            case SkinTypes.Mummy:
                SetHaveMummy(have);
                break;
            case SkinTypes.Cat:
                SetHaveCat(have);
                break;
            case SkinTypes.Alien:
                SetHaveAlien(have);
                break;
            case SkinTypes.Santa:
                SetHaveSanta(have);
                break;
        }
        // Only a purchase changes the worn skin. Clearing ownership (have false) leaves
        // selectedSkin as it was, even if that skin is the one being worn.
        if (have) {
            GamePurchaseDataHelper.UpdateSelectedSkin(skin);
        }
    }

    public void SetCredits(uint credits) {
        GamePurchaseDataHelper.UpdateTotalCredits(credits);
    }

    public void SetTissues(uint tissues) {
        GamePurchaseDataHelper.UpdateTotalTissues(tissues);
    }

    public void AddCredits(uint credits) {
        GamePurchaseDataHelper.AddCredits(credits);
    }

    public void AddTissues(uint tissues) {
        GamePurchaseDataHelper.AddTissues(tissues);
    }

    /// <summary>
    /// Charges nothing and answers false when the balance is short.
    /// </summary>
    public bool DischargeCredits(uint credits) {
        // Example: with 50 credits stored, DischargeCredits(80) returns false and leaves the 50,
        // while DischargeCredits(30) passes this check and hands 30 to the helper.
        if (GetTotalCredits() < credits) {
            return false;
        }
        GamePurchaseDataHelper.DischargeCredits(credits);
        return true;
    }

    public void ResetData() {
        // Clears purchases by dropping the helper's table. Unlike GameGroupDataTask.ResetData, it
        // writes no zero values itself.
        GamePurchaseDataHelper.DropTable();
    }
}
