/*
 * Writes PlayerEntity's credits into this object's UILabel once at start, without digit grouping,
 * so later changes are not shown.
 */
using UnityEngine;

[AddComponentMenu("Quadelin/Update Earn Credits")]
public class UpdateEarnCredits : MonoBehaviour
{
    private UILabel _earnCreditsLabel;

    void Start()
    {
        _earnCreditsLabel = GetComponent<UILabel>();
        _earnCreditsLabel.text = string.Format("{0}", PlayerEntity.Instance.Credits);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
