/// <summary>
/// Shop items: Diaper, which is owned or not, and three items with purchase levels.
/// </summary>
public enum MarketItemTypes {
    Diaper,
    Necktie,
    Shoes,
    Belt
}
