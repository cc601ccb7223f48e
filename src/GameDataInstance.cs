/// <summary>
/// Base of the data tasks: Instance makes the one TTask on first use and keeps it.
/// </summary>
public class GameDataInstance<TTask, TData> where TTask : GameDataInstance<TTask, TData>, new() {
    private static TTask _instance;

    public static TTask Instance {
        get {
            if (_instance == null) {
                _instance = new TTask();
            }
            return _instance;
        }
    }

    protected string DBFileName { get; set; }
}
