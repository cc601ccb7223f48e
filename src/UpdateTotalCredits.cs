/*
 * Shows the stored total credits in this object's UILabel with digit grouping, refreshed about
 * once per second of scaled time from the purchase data object fetched in Start.
 */
using UnityEngine;

[AddComponentMenu("Quadelin/Update Credits")]
public class UpdateTotalCredits : MonoBehaviour
{
    private const float LimitTime = 1.0f;

    private UILabel _creditsLabel;
    private GamePurchaseData _purchaseData;
    private float _elapsedTime;

    void Start()
    {
        _creditsLabel = GetComponent<UILabel>();
        _purchaseData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
    }

    void Update()
    {
        // A NullReferenceException, such as from a missing label or purchase data, is logged with
        // its stack trace instead of escaping Update.
        try
        {
            // _elapsedTime starts at 0, so the first frame updates the label, and adding 1 then
            // waits a second before the next update.
            _elapsedTime -= Time.deltaTime;
            if (_elapsedTime <= 0.0f)
            {
                _creditsLabel.text = string.Format("{0:N0}", _purchaseData.totalCredits);
                _elapsedTime++;
            }
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log(e.StackTrace);
        }
    }
}
