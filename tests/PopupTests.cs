/*
 * Runs the game's popups and link buttons in one test, with each block building its popup and
 * driving it by message. Hidden makes an inactive object, optionally under a parent. Button puts a
 * component on a child of a popup; several asserts show that a button closes the popup above it.
 * Opened addresses collect in order in Application.OpenedURLs, so the index read later depends on
 * the blocks before it. Time.timeScale is set by hand before the steps that must resume it.
 */
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
    static GameObject Hidden(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(false);
        return go;
    }

    static T Button<T>(GameObject popup) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.parent = popup.transform;
        return go.AddComponent<T>();
    }

    [Fact]
    public void Job18_PopupsAndLinks()
    {
        // The shared purchase data, read for the tissues and the Santa skin granted below.
        var purchase = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance;

        // The Facebook popup opens until its link is followed once; the link gives 5 tissues.
        GameObject facebook = Hidden("popup_FaceBook");
        var like = Button<FacebookLink>(facebook);
        // The open check shows the popup on its first frame while the link has not yet been
        // followed.
        var check = new GameObject("Main").AddComponent<popup_FaceBook_Go_OpenCheck>();
        check._popup_facebook_go = facebook;
        Engine.Frame();
        Assert.True(facebook.activeSelf);
        // Following the link closes the popup, adds 5 tissues, saves FirstFaceBookClick and opens
        // the link's address first.
        like.SendMessage("OnClick");
        Assert.False(facebook.activeSelf);
        Assert.Equal(5u, purchase.GetTotalTissues());
        Assert.Equal(1, PlayerPrefs.GetInt("FirstFaceBookClick"));
        Assert.Equal(like._fbUrl, Application.OpenedURLs[0]);
        // A fresh open check after the click leaves the popup closed.
        new GameObject("Main").AddComponent<popup_FaceBook_Go_OpenCheck>()._popup_facebook_go = facebook;
        Engine.Frame();
        Assert.False(facebook.activeSelf);

        var go = new GameObject("Go").AddComponent<popup_FaceBook_Go>();
        go._fbUrl = "http://www.facebook.com/page";
        go.SendMessage("OnClick");
        var buy = new GameObject("Buy").AddComponent<popup_Go_BuyApp>();
        buy.SendMessage("OnClick");
        // Three addresses have now been opened, in click order.
        Assert.Equal(new[] { like._fbUrl, "http://www.facebook.com/page", buy._appUrl }, Application.OpenedURLs);

        // The store popup gives the Santa skin, marks the store visited, closes and opens the store.
        GameObject store = new GameObject("popup_PlayStore_Go");
        var playStore = Button<popup_PlayStore_Go>(store);
        Engine.Frame();
        // The press grants the Santa skin, saves FirstPlayStore, hides the store popup and opens
        // its address as the fourth entry, index 3.
        playStore.SendMessage("OnPress", true);
        Assert.True(purchase.GetData().haveSanta);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstPlayStore"));
        Assert.False(store.activeSelf);
        Assert.Equal(playStore._fbUrl, Application.OpenedURLs[3]);

        // The free market notice opens on press; a popup's close button resumes the game.
        var notice = new GameObject("Button_Free").AddComponent<popup_Free_Market_notice>();
        notice._popup_Free_Market_notice = Hidden("popup_Free_Market_notice");
        notice.SendMessage("OnPress", true);
        Assert.True(notice._popup_Free_Market_notice.activeSelf);
        // Paused by hand so the close button's resume is visible.
        Time.timeScale = 0;
        Button<popup_disabler>(notice._popup_Free_Market_notice).SendMessage("OnPress", true);
        Assert.False(notice._popup_Free_Market_notice.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // Back (Escape) asks before quitting.
        var end = new GameObject("GameEnd").AddComponent<PopUpGameEnd>();
        end.PopUp_GameEnd = Hidden("PopUp_GameEnd");
        Engine.Frame();
        Assert.False(end.PopUp_GameEnd.activeSelf);
        // Escape is held for exactly one frame, then released.
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frame();
        Input.SetKey(KeyCode.Escape, false);
        Assert.True(end.PopUp_GameEnd.activeSelf);
        end.SendMessage("PopUp_GameEnd_Close");
        Assert.False(end.PopUp_GameEnd.activeSelf);
        // Close only hides the question; only Yes quits.
        Assert.False(Application.HasQuit);
        end.SendMessage("PopUp_GameEnd_Yes");
        Assert.True(Application.HasQuit);

        // The first tip pauses the game until closed.
        var tip = new GameObject("First_Tip").AddComponent<First_Tip>();
        // The tip starts hidden and its icon shown; after one frame the tip shows, the icon hides
        // and time stops.
        tip.first = Hidden("first");
        tip.first_icon = new GameObject("first_icon");
        Engine.Frame();
        Assert.True(tip.first.activeSelf);
        Assert.False(tip.first_icon.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        tip.SendMessage("Close");
        Assert.False(tip.first.activeSelf);
        Assert.True(tip.first_icon.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // The item explanation's two pages: Next keeps the game paused, the last close resumes it.
        var explain = new GameObject("Explain").AddComponent<PopUp_item_Explain>();
        explain.PopUp_ItemExplain = new GameObject("page1");
        explain.PopUp_ItemExplain_Second = Hidden("page2");
        // Paused as the explanation popup leaves it; the first Next keeps time stopped, and only
        // the last close sets it back to 1.
        Time.timeScale = 0;
        explain.SendMessage("PopUp_GameEnd_Next");
        Assert.False(explain.PopUp_ItemExplain.activeSelf);
        Assert.True(explain.PopUp_ItemExplain_Second.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        explain.SendMessage("PopUp_GameEnd_Next_End");
        Assert.False(explain.PopUp_ItemExplain_Second.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}
