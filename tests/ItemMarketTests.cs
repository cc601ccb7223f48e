/*
 * Tests the item market entries and the cache behind their buy button. BuildMarket makes a credits
 * label, an accept dialog, a message dialog and one entry with its labels, sold-out sprite and buy
 * button wired to both dialogs, then runs one frame so they fill in. Tests set credits, levels or
 * ownership through Purchase before building, because the labels are filled from that data on the
 * first frame. The last theory calls MarketItemCache on its own to check the charge at the price
 * boundary.
 */
using UnityEngine;
using Xunit;

public class ItemMarketTests : GameTest
{

    /// <summary>
    /// Holds the built parts so that tests can click them and read their labels.
    /// </summary>
    private class Market
    {
        public MarketItem Item;
        public MarketItemBuyButton Buy;
        public AcceptDialog Accept;
        public MessageDialog Message;
        public UILabel Credits;
    }

    // The item market scene: the total credits label, the two dialogs and one entry with its labels,
    // sold-out sprite and buy button wired to the dialogs.
    private static Market BuildMarket(MarketItemTypes type, TradingItemTypes trading)
    {
        var m = new Market();
        m.Credits = new GameObject("label_total_credits").AddComponent<UILabel>();
        m.Credits.gameObject.AddComponent<MarketTotalCredits>();
        m.Accept = new GameObject("Popup_Accept").AddComponent<AcceptDialog>();
        m.Message = new GameObject("Popup_Message").AddComponent<MessageDialog>();
        // Each dialog gets a "Button OK" child as its first child, which Shown reads.
        Child(m.Accept.gameObject, "Button OK");
        Child(m.Message.gameObject, "Button OK");
        // The entry is named after its type, for example "item_Belt".
        var entry = new GameObject("item_" + type);
        m.Item = entry.AddComponent<MarketItem>();
        m.Item._itemType = type;
        Child(entry, "item_Lv_text").AddComponent<UILabel>();
        Child(entry, "label_credits").AddComponent<UILabel>();
        Child(entry, "Sprite Sold Out").AddComponent<UISprite>();
        m.Buy = Child(entry, "Button Buy").AddComponent<MarketItemBuyButton>();
        m.Buy.tradingItem = trading;
        m.Buy.targetAcceptDialog = m.Accept;
        m.Buy.targetOKDialog = m.Message;
        Engine.Frame();
        return m;
    }

    /// <summary>
    /// A dialog counts as shown when its first child, the OK button made by BuildMarket, is active.
    /// </summary>
    private static bool Shown(AcceptDialog dialog) => dialog.transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void Job13_ItemMarket_buys_through_the_dialogs()
    {
        // 20000 credits covers the belt's level-1 price of 15000, leaving 5000, which the total
        // label shows as "5,000".
        Purchase.SetCredits(20000);
        Market m = BuildMarket(MarketItemTypes.Belt, TradingItemTypes.Belt);

        Assert.Equal("Level 1", m.Item._itemLevelLabel.text);
        Assert.Equal("15000", m.Item._priceLabel.text);
        Assert.Equal("20,000", m.Credits.text);
        Assert.False(Shown(m.Accept) || Shown(m.Message));

        m.Buy.SendMessage("OnClick");
        Engine.Frame();
        Assert.True(Shown(m.Accept));
        m.Accept.SendMessage("Fire_OnOK");
        // One second is run after OK so the purchase and the label refresh have happened before
        // the checks.
        Engine.Run(1f);

        Assert.False(Shown(m.Accept));
        Assert.Equal(1, Purchase.GetData().beltLevel);
        Assert.Equal("Level 2", m.Item._itemLevelLabel.text);
        Assert.Equal("30000", m.Item._priceLabel.text);
        Assert.Equal("5,000", m.Credits.text);
        // A belt icon updater made after the purchase reads level 1 on its first frame; its empty
        // icon array leaves it nothing to paint.
        var belt = new GameObject("belt").AddComponent<BeltItemUpdate>();
        belt._items = new UISlicedSprite[0];
        Engine.Frame();
        Assert.Equal(1, belt._level);

        // Short of the next price: the message dialog, and its OK buys nothing.
        m.Buy.SendMessage("OnClick");
        Engine.Frame();
        Assert.True(Shown(m.Message));
        Assert.False(Shown(m.Accept));
        m.Message.SendMessage("Fire_OnOK");
        Engine.Frame();
        Assert.False(Shown(m.Message));
        Assert.Equal(1, Purchase.GetData().beltLevel);
        Assert.Equal(5000u, Purchase.GetTotalCredits());
    }

    [Theory]
    [InlineData(4, "Level 5", "100000", true)]
    [InlineData(5, "Level Max", "Completed", false)]
    public void MarketItem_shows_the_next_level_and_price_until_max(int level, string levelText, string priceText, bool buyable)
    {
        // Four level-ups give "Level 5" at 100000 with the button shown; five give the max texts
        // with the button hidden.
        for (int i = 0; i < level; i++)
            Purchase.LevelUp(GamePurchaseDataTask.ItemType.Necktie);
        Market m = BuildMarket(MarketItemTypes.Necktie, TradingItemTypes.Necktie);

        Assert.Equal(levelText, m.Item._itemLevelLabel.text);
        Assert.Equal(priceText, m.Item._priceLabel.text);
        Assert.Equal(buyable, m.Buy.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(false, true, false)]
    [InlineData(true, false, true)]
    public void MarketItem_shows_the_diaper_sold_out_once_owned(bool owned, bool buyable, bool soldOut)
    {
        // Owning the diaper must hide the buy button and show the sold-out sprite, and not owning
        // it must do the reverse.
        Purchase.SetHaveDiaper(owned);
        Market m = BuildMarket(MarketItemTypes.Diaper, TradingItemTypes.Diaper);

        Assert.Equal(buyable, m.Buy.gameObject.activeSelf);
        Assert.Equal(soldOut, m.Item._soldOutSprite.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(4999u, false, 4999u)]
    [InlineData(5000u, true, 0u)]
    public void Buy_charges_and_grants_only_when_the_balance_covers_the_price(uint credits, bool bought, uint left)
    {
        // 4999 is one short of the diaper's 5000, so nothing is bought or charged; exactly 5000
        // buys it and leaves 0.
        Purchase.SetCredits(credits);
        // The cache is loaded from the purchase data before Buy reads the balance and the prices.
        MarketItemCache.Update();

        Assert.Equal(bought, MarketItemCache.Buy(TradingItemTypes.Diaper));
        Assert.Equal(bought, Purchase.GetData().haveDiaper);
        Assert.Equal(left, Purchase.GetTotalCredits());
    }
}
