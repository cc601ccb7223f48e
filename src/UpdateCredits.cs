/*
 * Every frame, writes PlayerEntity's credits into this object's UILabel with digit grouping, e.g.
 * 12345 as "12,345".
 */
using UnityEngine;

[AddComponentMenu("Quadelin/Update Credits")]
public class UpdateCredits : MonoBehaviour
{
    private UILabel _creditsLabel;

    void Start()
    {
        _creditsLabel = GetComponent<UILabel>();
    }

    void Update()
    {
        _creditsLabel.text = string.Format("{0:N0}", PlayerEntity.Instance.Credits);
    }
}
