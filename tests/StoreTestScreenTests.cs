/*
 * Drives the store test screen by clicking its buttons and reading the private _text field that
 * the callback lines appear in. One test uses the default billing host and the other sets
 * TStoreBillingHost.Paid first. The constructor builds the screen and the kit it talks to before
 * each test. Press waits four frames after each click, so the replies are in before the text is
 * read.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StoreTestScreenTests : GameTest
{
    readonly TestTStoreKit _screen;

    // The store test scene: the kit on the object the billing plug-in answers, and the screen.
    public StoreTestScreenTests()
    {
        _screen = new GameObject("TestTStoreKit").AddComponent<TestTStoreKit>();
        _screen._tStoreKit = new GameObject("TStoreKit").AddComponent<TStoreKit>();
    }

    // What the screen's text area shows after the button is clicked and the answers are in.
    string Press(string caption)
    {
        GUI.Click(caption);
        Engine.Frames(4);
        return (string)typeof(TestTStoreKit).GetField("_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_screen);
    }

    /// <summary>
    /// Puts a newline after every line, the last one included, so Lines("a") is "a" followed by
    /// Environment.NewLine.
    /// </summary>
    static string Lines(params string[] lines) => string.Join(Environment.NewLine, lines) + Environment.NewLine;

    [Fact]
    public void Job20_StoreTestScreen()
    {
        // These frames let the kit start up; its OnInitialize line then appears together with the
        // test reply.
        Engine.Frames(4);
        Assert.Equal(Lines("OnInitialize", "test"), Press("SendTest"));
        Assert.Equal("", Press("Clear"));
        Assert.Equal(Lines("OnDlgPurchaseCancel", "OnPurchaseDismiss"), Press("Item 3"));
        // No Clear comes between the two clicks, so sendItemAuth's lines follow what Item 3 left.
        Assert.Equal(Lines("OnDlgPurchaseCancel", "OnPurchaseDismiss", "OnItemAuthInfo ([0 x0])", "OnItemQueryComplete"), Press("sendItemAuth"));
        Press("Clear");
        Assert.Equal(Lines("OnWholeQuery: ", "OnItemQueryComplete"), Press("sendItemWholeAuth"));
        Press("Clear");
        Assert.Equal(Lines("OnError: 1 item 0 not owned"), Press("sendItemUse"));
    }

    [Fact]
    public void Paid_items_are_listed_and_used()
    {
        // Set before any frame runs, so the host answers as paid from the start.
        TStoreBillingHost.Paid = true;
        Engine.Frames(4);
        Press("Clear");
        Press("Item 2");
        // Item 2 and popPurchaseDlg each add a complete and dismiss pair; with no Clear between
        // them, both pairs show.
        Assert.Equal(Lines("OnItemPurchaseComplete", "OnPurchaseDismiss", "OnItemPurchaseComplete", "OnPurchaseDismiss"), Press("popPurchaseDlg"));
        Press("Clear");
        Assert.Equal(Lines("OnWholeQuery: [1 x1][0 x1]", "OnItemQueryComplete"), Press("sendItemWholeAuth"));
        Press("Clear");
        // Once purchases exist, sendItemUse gives a use query instead of the "not owned" error
        // seen in the first test.
        Assert.Equal(Lines("OnItemUseQuery:[0 x0]"), Press("sendItemUse"));
    }
}
