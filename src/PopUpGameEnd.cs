using UnityEngine;

/// <summary>
/// Opens the quit confirmation on Escape, which is also the Android back key.
/// </summary>
public class PopUpGameEnd : MonoBehaviour
{
    public GameObject PopUp_GameEnd;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuadelinUtil.SetActive(PopUp_GameEnd, true);
        }
    }

    void PopUp_GameEnd_Yes()
    {
        // Application.Quit does nothing in the editor.
        Application.Quit();
    }

    void PopUp_GameEnd_Close()
    {
        QuadelinUtil.SetActive(PopUp_GameEnd, false);
    }
}
