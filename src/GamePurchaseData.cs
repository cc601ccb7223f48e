/// <summary>
/// The single purchase record as GamePurchaseDataHelper.GetData reads it.
/// </summary>
public class GamePurchaseData {
    public bool haveDiaper;
    public int beltLevel;
    public int shoesLevel;
    public int neckTieLevel;
    public bool haveYoga;
    public bool haveMarathoner;
    public bool haveMummy;
    public bool haveCat;
    public bool haveAlien;
    public bool haveSanta;
    public uint totalCredits;
    public SkinTypes selectedSkin;
    public uint totalTissues;

    /// <summary>
    /// Normal is never owned, so CharItem offers it at price 0 and buying it wears it again.
    /// </summary>
    public bool GetHaveSkin(SkinTypes skin) {
        switch (skin) {
            case SkinTypes.Yoga:
                return haveYoga;
            case SkinTypes.Marathoner:
                return haveMarathoner;
            case SkinTypes.Mummy:
                return haveMummy;
            case SkinTypes.Cat:
                return haveCat;
            case SkinTypes.Alien:
                return haveAlien;
            case SkinTypes.Santa:
                return haveSanta;
        }
        return false;
    }
}
