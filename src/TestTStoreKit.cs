/*
 * Exercises a TStoreKit component by hand. Start subscribes one handler to each of its fourteen
 * events, and OnDestroy removes the same fourteen, so both lists must stay in step. Each handler
 * appends a line describing its event to _text. OnGUI draws rows of buttons that call the kit's
 * send and purchase methods, plus a text area that shows _text, so the result of a button press
 * appears once the kit raises its events.
 */
using System;
using UnityEngine;

public class TestTStoreKit : MonoBehaviour 
{
    /// <summary>
    /// Kit whose events are wired up; when it is null, Start and OnDestroy skip all subscription
    /// work.
    /// </summary>
    public TStoreKit _tStoreKit;
    /// <summary>
    /// Event log shown in the text area; it only grows until the Clear button empties it.
    /// </summary>
    private string _text = string.Empty;
    /// <summary>
    /// Height in pixels given to every button in OnGUI.
    /// </summary>
    private int _buttonHeight = 60;

	void Start () 
    {
        // 연결 (Register event notification of StoreKit.)
        if (_tStoreKit != null)
        {
            // Each handler added here has a matching removal in OnDestroy; a missing one would
            // leave the kit holding a delegate to this destroyed component and calling it later.
            _tStoreKit.OnDlgAutoPurchaseInfoCancel  += _tStoreKit_OnDlgAutoPurchaseInfoCancel;
            _tStoreKit.OnDlgError                   += _tStoreKit_OnDlgError;
            _tStoreKit.OnDlgPurchaseCancel          += _tStoreKit_OnDlgPurchaseCancel;
            _tStoreKit.OnError                      += _tStoreKit_OnError;
            _tStoreKit.OnInitialize                 += _tStoreKit_OnInitialize;
            _tStoreKit.OnItemAuthInfo               += _tStoreKit_OnItemAuthInfo;
            _tStoreKit.OnItemPurchaseComplete       += _tStoreKit_OnItemPurchaseComplete;
            _tStoreKit.OnItemQueryComplete          += _tStoreKit_OnItemQueryComplete;
            _tStoreKit.OnItemUseQuery               += _tStoreKit_OnItemUseQuery;
            _tStoreKit.OnJoinDialogCancel           += _tStoreKit_OnJoinDialogCancel;
            _tStoreKit.OnLog                        += _tStoreKit_OnLog;
            _tStoreKit.OnPurchaseDismiss            += _tStoreKit_OnPurchaseDismiss;
            _tStoreKit.OnTest                       += _tStoreKit_OnTest;
            _tStoreKit.OnWholeQuery                 += _tStoreKit_OnWholeQuery;
        }
	}

    /// <summary>
    /// Removes exactly the handlers added in Start, using the same method groups, since C# removes
    /// a delegate only when both its target and its method match.
    /// </summary>
    void OnDestroy()
    {
        // 연결 해제 (UnRegister event notification of StoreKit.)
        if (_tStoreKit != null)
        {
            _tStoreKit.OnDlgAutoPurchaseInfoCancel  -= _tStoreKit_OnDlgAutoPurchaseInfoCancel;
            _tStoreKit.OnDlgError                   -= _tStoreKit_OnDlgError;
            _tStoreKit.OnDlgPurchaseCancel          -= _tStoreKit_OnDlgPurchaseCancel;
            _tStoreKit.OnError                      -= _tStoreKit_OnError;
            _tStoreKit.OnInitialize                 -= _tStoreKit_OnInitialize;
            _tStoreKit.OnItemAuthInfo               -= _tStoreKit_OnItemAuthInfo;
            _tStoreKit.OnItemPurchaseComplete       -= _tStoreKit_OnItemPurchaseComplete;
            _tStoreKit.OnItemQueryComplete          -= _tStoreKit_OnItemQueryComplete;
            _tStoreKit.OnItemUseQuery               -= _tStoreKit_OnItemUseQuery;
            _tStoreKit.OnJoinDialogCancel           -= _tStoreKit_OnJoinDialogCancel;
            _tStoreKit.OnLog                        -= _tStoreKit_OnLog;
            _tStoreKit.OnPurchaseDismiss            -= _tStoreKit_OnPurchaseDismiss;
            _tStoreKit.OnTest                       -= _tStoreKit_OnTest;
            _tStoreKit.OnWholeQuery                 -= _tStoreKit_OnWholeQuery;
        }
    }

#region StoreKit Event 처리구현.
    /// <summary>
    /// Unlike the fixed-text handlers, OnTest and OnLog append the payload as it is, with no
    /// newline, so line breaks come only from the string itself.
    /// </summary>
    void _tStoreKit_OnTest(string obj)
    {
        _text += obj;
    }

    void _tStoreKit_OnPurchaseDismiss()
    {
        _text += "OnPurchaseDismiss" + Environment.NewLine;
    }

    void _tStoreKit_OnLog(string obj)
    {
        _text += obj;
    }

    void _tStoreKit_OnJoinDialogCancel()
    {
        _text += "OnJoinDialogCancel" + Environment.NewLine;
    }

    /// <summary>
    /// The item is formatted through its ToString, so the text shown depends on how TStore.ItemUse
    /// formats itself.
    /// </summary>
    void _tStoreKit_OnItemUseQuery(TStore.ItemUse obj)
    {
        _text += "OnItemUseQuery:" + obj + Environment.NewLine; 
    }

    void _tStoreKit_OnItemQueryComplete()
    {
        _text += "OnItemQueryComplete" + Environment.NewLine;
    }

    void _tStoreKit_OnItemPurchaseComplete()
    {
        _text += "OnItemPurchaseComplete" + Environment.NewLine;
    }

    void _tStoreKit_OnItemAuthInfo(TStore.ItemAuthInfo obj)
    {
        _text += "OnItemAuthInfo (" + obj + ")" + Environment.NewLine;
    }

    void _tStoreKit_OnInitialize()
    {
        _text += "OnInitialize" + Environment.NewLine;
    }

    void _tStoreKit_OnError(TStore.Error obj)
    {
        _text += "OnError: " + obj + Environment.NewLine;
    }

    void _tStoreKit_OnDlgPurchaseCancel()
    {
        _text += "OnDlgPurchaseCancel" + Environment.NewLine;
    }

    void _tStoreKit_OnDlgError()
    {
        _text += "OnDlgError" + Environment.NewLine;
    }

    void _tStoreKit_OnDlgAutoPurchaseInfoCancel()
    {
        _text += "OnDlgAutoPurchaseInfoCancel" + Environment.NewLine;
    }

    /// <summary>
    /// Writes every item on one line with no separator between them; an empty array yields just the
    /// label and a newline.
    /// </summary>
    void _tStoreKit_OnWholeQuery(TStore.Item[] items)
    {
        _text += "OnWholeQuery: ";

        foreach (var item in items)
        {
            _text += item.ToString();
        }

        _text += Environment.NewLine;
    }

#endregion

	void Update () 
    {
	}

    /// <summary>
    /// Unity may call OnGUI several times per frame, but GUILayout.Button returns true only while
    /// handling the click, so each press calls the kit once. Every BeginHorizontal and
    /// EndHorizontal pair forms one row of buttons.
    /// </summary>
    void OnGUI()
    {
        GUILayout.BeginHorizontal();

        // The first row has four buttons, each a quarter of the screen width, which together fill
        // the row exactly.
        if (GUILayout.Button("sendItemUse", GUILayout.Width(Screen.width * 0.25f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.sendItemUse(0);
        }

        if (GUILayout.Button("sendItemAuth", GUILayout.Width(Screen.width * 0.25f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.sendItemAuth(0);
        }

        if (GUILayout.Button("popPurchaseDlg", GUILayout.Width(Screen.width * 0.25f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(0);
        }

        if (GUILayout.Button("popPurchase", GUILayout.Width(Screen.width * 0.25f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(0);

        }
        
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();

        if (GUILayout.Button("sendItemWholeAuth", GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.sendItemWholeAuth();
        }

        // SendTest and Clear set no width, so they split whatever space the half-width button
        // before them leaves in this row.
        if (GUILayout.Button("SendTest", GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.sendTest();
        }

        if (GUILayout.Button("Clear", GUILayout.Height(_buttonHeight)))
        {
            _text = string.Empty;
        }

        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();

        // The Item buttons pass zero-based indexes: Item 1 sends 0, Item 2 sends 1, and so on up
        // to Item 6, which sends 5.
        if (GUILayout.Button("Item 1", GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(0);
        }

        if (GUILayout.Button("Item 2", GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(1);
        }

        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();

        if (GUILayout.Button("Item 3", GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(2);
        }

        if (GUILayout.Button("Item 4", GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(3);
        }

        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();

        if (GUILayout.Button("Item 5", GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(4);
        }

        if (GUILayout.Button("Item 6", GUILayout.Width(Screen.width * 0.5f), GUILayout.Height(_buttonHeight)))
        {
            _tStoreKit.popPurchaseDlg(5);
        }

        GUILayout.EndHorizontal();

        // The value returned by TextArea is discarded, so typing in it changes nothing, and _text
        // stays the only source shown each frame.
        GUILayout.TextArea(_text, GUILayout.Width(Screen.width), GUILayout.Height(200));
    }
}
