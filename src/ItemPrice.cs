/*
 * Fixed shop prices in credits: flat prices for the diaper and each skin, and per-level tables for
 * the three equipment items. Each table has seven entries, with 0 at both ends;
 * MarketItemCache.GetPrice reads one entry based on the item's current level.
 */
using UnityEngine;

//아이템 가격표
public static class ItemPrice
{
    public const int Diaper = 5000;
    public const int Yoga = 300000;
    public const int Marathoner = 300000;
    public const int Mummy = 300000;
    public const int Cat = 300000;
    public const int Alien = 300000;
    public const int Santa = 300000;

    /// <summary>
    /// Index is the level being bought: 15000 for level 1 up to 100000 for level 5.
    /// </summary>
    public static readonly uint[] Belt = new uint[] { 0, 15000, 30000, 50000, 70000, 100000, 0 };
    public static readonly uint[] Necktie = new uint[] { 0, 15000, 30000, 50000, 70000, 100000, 0 };
    public static readonly uint[] Shoes = new uint[] { 0, 15000, 30000, 50000, 70000, 100000, 0 };

    /// <summary>
    /// Normal and any type not listed cost 0.
    /// </summary>
    public static int GetSkinPrice(SkinTypes skinType)
    {
        switch (skinType)
        {
            case SkinTypes.Normal:
                return 0;
            case SkinTypes.Yoga:
                return Yoga;
            case SkinTypes.Marathoner:
                return Marathoner;
            case SkinTypes.Mummy:
                return Mummy;
            case SkinTypes.Cat:
                return Cat;
            case SkinTypes.Alien:
                return Alien;
            case SkinTypes.Santa:
                return Santa;
        }
        return 0;
    }
}
