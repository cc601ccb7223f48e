/*
 * Shows the _depend sprite only while the purchase data reports haveDiaper, re-reading the data
 * about once per second of scaled game time.
 */
using UnityEngine;

public class DependGetCheck : MonoBehaviour
{
    private const float _loop_time = 1.0f;

    public UISprite _depend;

    GamePurchaseData _data;

    float _elapsedTime;

    // Use this for initialization
    void Start()
    {
        _data = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
    }

    // Update is called once per frame
    void Update()
    {
        // _elapsedTime starts at 0, so the first frame checks at once, and adding 1 spaces later
        // checks a second apart; with timeScale 0 deltaTime is 0, so checks stop.
        _elapsedTime -= Time.deltaTime;
        if (_elapsedTime <= 0.0f)
        {
            _data = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
            QuadelinUtil.SetActive(_depend, _data.haveDiaper);
            _elapsedTime++;
        }
    }
}
