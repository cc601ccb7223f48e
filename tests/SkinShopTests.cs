/*
 * Tests the skin market. Each CharItem gets a buy button child and a sold-out sprite, and is wired
 * to one shared accept dialog and one message dialog. Clicks are sent with SendMessage, each
 * followed by a frame. One fact buys a skin with credits equal to its price and then finds the
 * next skin unaffordable. The other checks that an owned skin starts sold out and that wearing
 * Normal again costs nothing.
 */
using UnityEngine;
using Xunit;

public class SkinShopTests : GameTest
{

    /// <summary>
    /// BuildDialogs must run before BuildSkin, because BuildSkin copies these two references into
    /// each item.
    /// </summary>
    private AcceptDialog _accept;
    private MessageDialog _message;

    // The skin market: the two dialogs, each with its OK button.
    private void BuildDialogs()
    {
        _accept = new GameObject("Popup_Accept").AddComponent<AcceptDialog>();
        Child(_accept.gameObject, "Button OK");
        _message = new GameObject("Popup_Message").AddComponent<MessageDialog>();
        Child(_message.gameObject, "Button OK");
    }

    // One skin entry: its buy button and its sold-out mark, the dialogs wired in.
    private CharItem BuildSkin(SkinTypes skin)
    {
        var item = new GameObject("char_" + skin).AddComponent<CharItem>();
        item._skinType = skin;
        item._acceptDialog = _accept;
        item._messageDialog = _message;
        Child(item.gameObject, "Button Buy").AddComponent<CharBuyButton>();
        GameObject soldOut = Child(item.gameObject, "SoldOut");
        soldOut.AddComponent<UISprite>();
        soldOut.AddComponent<SoldOutSprite>();
        return item;
    }

    private static GameObject BuyButton(CharItem item) => item.transform.FindChild("Button Buy").gameObject;
    private static bool SoldOut(CharItem item) => item.transform.FindChild("SoldOut").GetComponent<UISprite>().enabled;
    /// <summary>
    /// A dialog counts as shown when its first child, the OK button added in BuildDialogs, is
    /// active.
    /// </summary>
    private static bool Shown(AcceptDialog dialog) => dialog.transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void Job15_SkinShop_buys_a_skin_through_the_dialogs_and_shows_it_sold_out()
    {
        Purchase.SetCredits(300000);
        BuildDialogs();
        CharItem yoga = BuildSkin(SkinTypes.Yoga);
        CharItem cat = BuildSkin(SkinTypes.Cat);
        // The first frame sets each item's starting look from the saved purchase data.
        Engine.Frame();
        Assert.True(BuyButton(yoga).activeSelf);
        Assert.False(SoldOut(yoga));

        BuyButton(yoga).SendMessage("OnClick");
        Engine.Frame();
        Assert.True(Shown(_accept));
        // Confirming the accept dialog completes the purchase. The asserts below show the button
        // hidden, the sold-out sprite enabled, the skin owned and selected, and the 300000 credits
        // spent down to 0.
        _accept.SendMessage("Fire_OnOK");
        Engine.Frame();

        Assert.False(Shown(_accept));
        Assert.False(BuyButton(yoga).activeSelf);
        Assert.True(SoldOut(yoga));
        GamePurchaseData data = Purchase.GetData();
        Assert.True(data.haveYoga);
        Assert.Equal(SkinTypes.Yoga, data.selectedSkin);
        Assert.Equal(0u, data.totalCredits);

        // Nothing left for the cat: the message dialog, whose OK buys nothing.
        BuyButton(cat).SendMessage("OnClick");
        Engine.Frame();
        Assert.True(Shown(_message));
        _message.SendMessage("Fire_OnOK");
        Engine.Frame();
        // The message dialog's OK leaves the cat unowned and its buy button still showing.
        Assert.False(Purchase.GetData().haveCat);
        Assert.True(BuyButton(cat).activeSelf);
    }

    [Fact]
    public void An_owned_skin_opens_sold_out_and_Normal_is_worn_again_for_free()
    {
        Purchase.SetCredits(1000);
        Purchase.SetHaveSkin(SkinTypes.Mummy, true);
        BuildDialogs();
        CharItem mummy = BuildSkin(SkinTypes.Mummy);
        CharItem normal = BuildSkin(SkinTypes.Normal);
        Engine.Frame();

        Assert.True(SoldOut(mummy));
        Assert.False(BuyButton(mummy).activeSelf);
        // Clicking an owned item opens neither dialog.
        mummy.SendMessage("OnClick");
        Engine.Frame();
        Assert.False(Shown(_accept) || Shown(_message));

        Assert.True(BuyButton(normal).activeSelf);
        BuyButton(normal).SendMessage("OnClick");
        Engine.Frame();
        // Choosing Normal goes through the accept dialog yet leaves the 1000 credits untouched and
        // the mummy still owned.
        _accept.SendMessage("Fire_OnOK");
        Assert.Equal(SkinTypes.Normal, Purchase.GetSkin());
        Assert.Equal(1000u, Purchase.GetTotalCredits());
        Assert.True(Purchase.GetData().haveMummy);
    }
}
