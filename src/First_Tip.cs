/*
 * Opens the tip as soon as the object starts by showing the tip, hiding its icon and pausing time;
 * Close shows the icon, hides the tip and sets timeScale back to 1.
 */
using UnityEngine;

public class First_Tip : MonoBehaviour
{
    public GameObject first;
    public GameObject first_icon;

    void Open()
    {
        QuadelinUtil.SetActive(first, true);
        QuadelinUtil.SetActive(first_icon, false);
        Time.timeScale = 0;
    }

    void Close()
    {
        QuadelinUtil.SetActive(first_icon, true);

        QuadelinUtil.SetActive(first, false);
        Time.timeScale = 1;
    }

    void Start()
    {
        Open();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
