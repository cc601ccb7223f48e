/*
 * Sets this object's UILabel once at start to earned over total coins, e.g. 7 earned of 10 shows
 * "7/10"; the text is not refreshed afterwards.
 */
using UnityEngine;

[AddComponentMenu("Quadelin/Update Earn Credits For Failed")]
public class UpdateEarnCoin : MonoBehaviour
{
    private UILabel _coinCountLabel;

    void Start()
    {
        _coinCountLabel = GetComponent<UILabel>();
        _coinCountLabel.text = string.Format("{0}/{1}", PlayerEntity.Instance.EarnCoinCount, PlayerEntity.Instance.TotalCoinCount);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
