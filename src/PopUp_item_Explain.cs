/*
 * Steps through a two-page item explanation. Next hides the first page and shows the second
 * without changing time, while Yes on the first page or Next_End on the second closes it and sets
 * timeScale back to 1.
 */
using UnityEngine;

public class PopUp_item_Explain : MonoBehaviour
{
    public GameObject PopUp_ItemExplain;

    public GameObject PopUp_ItemExplain_Second;


    void PopUp_GameEnd_Yes()
    {
        QuadelinUtil.SetActive(PopUp_ItemExplain, false);
        Time.timeScale = 1;
    }

    void PopUp_GameEnd_Next()
    {
        QuadelinUtil.SetActive(PopUp_ItemExplain, false);
        QuadelinUtil.SetActive(PopUp_ItemExplain_Second, true);
    }

    void PopUp_GameEnd_Next_End()
    {
        QuadelinUtil.SetActive(PopUp_ItemExplain_Second, false);
        Time.timeScale = 1;
    }
}
