/*
 * Tests the coin shop's trade of gold bars for coins, and the gold bar popups on the cash and gold
 * screens. Each script is driven with SendMessage, using the handler names it answers to. A new
 * shop gets six gold labels, six coin labels and two hidden popups, runs one frame, and then its
 * labels must show the six offers. A buy the player can afford opens the buy popup, and its Yes
 * makes the trade. A buy with too few bars opens the cash-shop popup instead, whose Yes loads the
 * cash scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinShopTests : GameTest
{

    /// <summary>
    /// The popup starts inactive so that activeSelf turning true proves the handler opened it.
    /// </summary>
    private static GameObject Popup(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Makes six labels named name1 to name6, one for each of the six offers.
    /// </summary>
    private static UILabel[] Labels(string name) =>
        Enumerable.Range(1, 6).Select(i => new GameObject(name + i).AddComponent<UILabel>()).ToArray();

    [Fact]
    public void Job16_CoinShop_trades_gold_bars_for_coins_or_offers_the_cash_shop()
    {
        // Ten bars is exactly the second offer's price, so the trade leaves none: 100 credits +
        // 65000 = 65100, and 0 tissues.
        Purchase.SetTissues(10);
        Purchase.SetCredits(100);
        new GameObject("MarketItemCacheInit").AddComponent<MarketItemCacheInit>();
        var shop = new GameObject("CoinShop").AddComponent<CoinShop>();
        shop.GoldTXT = Labels("gold");
        shop.CoinTXT = Labels("coin");
        shop._popup_Buy_Coin = Popup("popup_Buy_Coin");
        shop._popup_GoldBuzok = Popup("popup_GoldBuzok");
        // Button names come out as cash_01_credit to cash_06_credit through the {0:00} format; the
        // button sent with Buy_Coin_Check selects which offer is checked.
        GameObject[] buttons = Enumerable.Range(1, 6).Select(i => new GameObject(string.Format("cash_{0:00}_credit", i))).ToArray();
        // One frame lets the new components start before their labels are read.
        Engine.Frame();

        Assert.Equal(new[] { "5", "10", "20", "40", "60", "80" }, shop.GoldTXT.Select(l => l.text));
        Assert.Equal(new[] { "30000", "65000", "150000", "350000", "500000", "800000" }, shop.CoinTXT.Select(l => l.text));

        // Exactly the 10 bars of the second offer: the buy popup, then Yes trades them.
        shop.SendMessage("Buy_Coin_Check", buttons[1]);
        Assert.True(shop._popup_Buy_Coin.activeSelf);
        Assert.False(shop._popup_GoldBuzok.activeSelf);
        shop.SendMessage("PopUp_Buy_Coin_Yes", shop.gameObject);
        Assert.False(shop._popup_Buy_Coin.activeSelf);
        Assert.Equal(65100u, Purchase.GetTotalCredits());
        Assert.Equal(0u, Purchase.GetTotalTissues());

        // No bars left: the cash shop is offered; No closes it, Yes goes there.
        shop.SendMessage("Buy_Coin_Check", buttons[0]);
        // After the trade no bars remain, fewer than the 5 the first offer needs, so the buy popup
        // stays shut.
        Assert.False(shop._popup_Buy_Coin.activeSelf);
        Assert.True(shop._popup_GoldBuzok.activeSelf);
        shop.SendMessage("PopUp_GoldBuzok_No", shop.gameObject);
        Assert.False(shop._popup_GoldBuzok.activeSelf);
        shop.SendMessage("PopUp_GoldBuzok_Yes", shop.gameObject);
        // The Yes answer switches scenes, which the loaded level name shows.
        Assert.Equal("04_market_03_cash for GooglePlay", Application.loadedLevelName);
        // Going to the cash shop spends nothing.
        Assert.Equal(65100u, Purchase.GetTotalCredits());

        // The cash and gold screens open and close their gold bar popups.
        var cash = new GameObject("CashShop").AddComponent<CashShop>();
        cash._popup_Buy_GoldBar = Popup("popup_Buy_GoldBar");
        var gold = new GameObject("GoldShop").AddComponent<GoldShop>();
        gold._popup_Buy_GoldBar = Popup("popup_Buy_GoldBar");
        // A frame for the two new screens to start before their handlers are sent.
        Engine.Frame();
        cash.SendMessage("PopUp_Buy_GoldBar_Open", cash.gameObject);
        gold.SendMessage("PopUp_Buy_GoldBar_Open", gold.gameObject);
        Assert.True(cash._popup_Buy_GoldBar.activeSelf && gold._popup_Buy_GoldBar.activeSelf);
        cash.SendMessage("PopUp_Buy_GoldBar_Close", cash.gameObject);
        gold.SendMessage("PopUp_Buy_GoldBar_Close", gold.gameObject);
        Assert.False(cash._popup_Buy_GoldBar.activeSelf || gold._popup_Buy_GoldBar.activeSelf);
    }
}
