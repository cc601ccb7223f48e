/// <summary>
/// Saved as selectedSkin; PlayerMove takes the skin prefab at value - 1, so Normal is 0.
/// </summary>
public enum SkinTypes {
    Normal,
    Yoga,
    Marathoner,
    Mummy,
    Cat,
    Alien,
    Santa
}
