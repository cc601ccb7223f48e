/*
 * Tests the status screen's item shop. BuildShop wires the buy popup and the shortfall popup, adds
 * MarketItemCacheInit and empty objects named as the four item buttons, then runs one frame. Open
 * sends the shop the open message with one of those objects, and PopUp_ItemBuy_Yes confirms the
 * purchase. The icon updaters made by Icons, and DependGetCheck, show the results elsewhere in the
 * scene. Purchase data is set before BuildShop so the cache init and the first frame see it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemShopTests : GameTest
{

    // The status screen: the item buttons, the buy popup (price, sprite, localized label), the
    // shortfall popup, the level icons of the three upgrades and the owned-diaper mark.
    private static ItemShop BuildShop()
    {
        // The cache init object is created with the shop, so the status cache is loaded from the
        // purchase data on the first frame.
        new GameObject("MarketItemCacheInit").AddComponent<MarketItemCacheInit>();
        var shop = new GameObject("ItemShop").AddComponent<ItemShop>();
        shop._popup_ItemBuy = Child(shop.gameObject, "popup_ItemBuy");
        shop.Price = Child(shop._popup_ItemBuy, "Price").AddComponent<UILabel>();
        shop.Item_Sprite = Child(shop._popup_ItemBuy, "Item_Sprite").AddComponent<UISprite>();
        shop.Item_Lable = Child(shop._popup_ItemBuy, "Item_Lable");
        shop.Item_Lable.AddComponent<UILocalize>();
        shop._popup_PointBuzok = Child(shop.gameObject, "popup_PointBuzok");
        shop.BuzokPointNum = Child(shop._popup_PointBuzok, "BuzokPointNum").AddComponent<UILabel>();
        // Both popups start hidden so the tests can see which one opens.
        shop._popup_ItemBuy.SetActive(false);
        shop._popup_PointBuzok.SetActive(false);
        // Bare objects named as the item buttons, so GameObject.Find in Open returns them.
        foreach (string item in new[] { "item_depend", "item_belt", "item_shoes", "item_neck" })
            new GameObject(item);
        Engine.Frame();
        return shop;
    }

    // The item buttons' UIButtonMessage sends PopUp_ItemBuy_Open with the button; the popup's Yes
    // button sends PopUp_ItemBuy_Yes.
    private static void Open(ItemShop shop, string item) => shop.SendMessage("PopUp_ItemBuy_Open", GameObject.Find(item));

    /// <summary>
    /// Makes five sprites named name1 to name5 and sets them into the updater's _items field by
    /// reflection, since T is only known as a MonoBehaviour; the sprites are returned so that the
    /// test can read their names.
    /// </summary>
    private static UISlicedSprite[] Icons<T>(string name) where T : MonoBehaviour
    {
        var icons = Enumerable.Range(1, 5).Select(i => new GameObject(name + i).AddComponent<UISlicedSprite>()).ToArray();
        typeof(T).GetField("_items").SetValue(new GameObject(name).AddComponent<T>(), icons);
        return icons;
    }

    [Fact]
    public void Job14_ItemShop_buys_with_credits_or_shows_the_shortfall()
    {
        // 25000 credits pays the belt's 15000 (10000 left) and then the diaper's 5000 (5000 left).
        // The level-2 belt at 30000 is then short by 25000.
        Purchase.SetCredits(25000);
        UISlicedSprite[] belt = Icons<BeltItemUpdate>("belt");
        UISlicedSprite[] shoes = Icons<ShoesItemUpdate>("shoes");
        UISlicedSprite[] neck = Icons<NecktieItemUpdate>("neck");
        var depend = new GameObject("DependGetCheck").AddComponent<DependGetCheck>();
        depend._depend = Child(depend.gameObject, "item_depend_get").AddComponent<UISprite>();
        ItemShop shop = BuildShop();
        Assert.False(depend._depend.gameObject.activeSelf);

        Open(shop, "item_belt");
        Assert.True(shop._popup_ItemBuy.activeSelf);
        Assert.Equal("15000", shop.Price.text);
        Assert.Equal("item_belt", shop.Item_Sprite.spriteName);
        Assert.Equal("belt_script", shop.Item_Lable.GetComponent<UILocalize>().key);
        shop.SendMessage("PopUp_ItemBuy_Yes", shop.gameObject);
        Engine.Frame();
        Assert.False(shop._popup_ItemBuy.activeSelf);
        Assert.Equal(10000u, Purchase.GetTotalCredits());
        // Belt level 1 marks only the first of the five icons with the A sprite.
        Assert.Equal(new[] { "icon_Lvpaper_A", "icon_Lvpaper_B", "icon_Lvpaper_B", "icon_Lvpaper_B", "icon_Lvpaper_B" },
            belt.Select(s => s.spriteName));
        Assert.All(shoes.Concat(neck), s => Assert.Equal("icon_Lvpaper_B", s.spriteName));

        Open(shop, "item_depend");
        Assert.Equal("5000", shop.Price.text);
        Assert.Equal("diaper_script", shop.Item_Lable.GetComponent<UILocalize>().key);
        shop.SendMessage("PopUp_ItemBuy_Yes", shop.gameObject);
        // One second is run so DependGetCheck has shown its owned mark before the check.
        Engine.Run(1f);
        Assert.True(Purchase.GetData().haveDiaper);
        Assert.True(depend._depend.gameObject.activeSelf);

        // 5000 left against the 30000 of the belt's level 2: the shortfall popup, nothing charged.
        Open(shop, "item_belt");
        Assert.Equal("30000", shop.Price.text);
        shop.SendMessage("PopUp_ItemBuy_Yes", shop.gameObject);
        // With too few credits, Yes swaps the buy popup for the shortfall popup, which shows 30000
        // − 5000 = 25000 still needed.
        Assert.False(shop._popup_ItemBuy.activeSelf);
        Assert.True(shop._popup_PointBuzok.activeSelf);
        Assert.Equal("25000", shop.BuzokPointNum.text);
        Assert.Equal(5000u, Purchase.GetTotalCredits());
        Assert.Equal(1, Purchase.GetData().beltLevel);
    }

    /// <summary>
    /// Necktie at level 4 opens at 100000 and, with exactly 100000 credits, buys level 5 down to 0.
    /// Shoes at level 5 and an owned diaper keep the popup closed.
    /// </summary>
    [Theory]
    [InlineData("item_neck", 4, true, "100000")]
    [InlineData("item_shoes", 5, false, null)]
    [InlineData("item_depend", 0, false, null)]
    public void ItemShop_prices_the_current_level_and_stays_closed_when_maxed_or_owned(string item, int level, bool opens, string price)
    {
        // Saved by an earlier run: the shop scene's cache init reloads the status cache.
        Purchase.SetHaveDiaper(true);
        // Necktie and shoes are raised together so that every case shares one setup.
        for (int i = 0; i < level; i++)
        {
            Purchase.LevelUp(GamePurchaseDataTask.ItemType.Necktie);
            Purchase.LevelUp(GamePurchaseDataTask.ItemType.Shoes);
        }
        Purchase.SetCredits(100000);
        ItemShop shop = BuildShop();

        Open(shop, item);

        Assert.Equal(opens, shop._popup_ItemBuy.activeSelf);
        if (opens)
        {
            Assert.Equal(price, shop.Price.text);
            shop.SendMessage("PopUp_ItemBuy_Yes", shop.gameObject);
            Assert.Equal(0u, Purchase.GetTotalCredits());
            Assert.Equal(5, Purchase.GetData().neckTieLevel);
        }
    }
}
