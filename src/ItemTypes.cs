/// <summary>
/// Pickup kinds: toilet paper, Magnetic and five kinds of drink.
/// </summary>
public enum ItemTypes {
    ToiletPaper,
    Magnetic,
    DrinkCure,
    DrinkBad,
    DrinkRelax,
    DrinkSports,
    DrinkSuper
}
