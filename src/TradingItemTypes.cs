/// <summary>
/// Lists the trading item kinds; None, the first, is zero.
/// </summary>
public enum TradingItemTypes {
    None,
    Diaper,
    Belt,
    Shoes,
    Necktie,
    Yoga,
    Marathoner,
    Mummy,
    Cat,
    Alien
}
