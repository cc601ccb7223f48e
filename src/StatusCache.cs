/// <summary>
/// Purchase data for the status screen, loaded on first read and again by Init.
/// </summary>
public static class StatusCache {
    public static GamePurchaseData _purchaseData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();

    public static void Init() {
        _purchaseData = GameDataInstance<GamePurchaseDataTask, GamePurchaseData>.Instance.GetData();
    }
}
