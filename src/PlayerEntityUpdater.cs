/*
 * Each scene, this resets the shared PlayerEntity singleton, records how many objects are tagged
 * "Coin", and loads the stage settings for the inspector's group and stage numbers. It then passes
 * each frame's delta time to PlayerEntity.Update.
 */
using UnityEngine;

public class PlayerEntityUpdater : MonoBehaviour {
    public IPlayerMove _playerMove;
    PlayerEntity _playerEntity;

    GameStageData currentStageData;

    public int _groupNo = 1;
    public int _stageNo = 1;

	void Start () {
        _playerMove = GetComponent<PlayerMove>();
        if ((_playerMove as MonoBehaviour) == null) {
            _playerMove = GetComponent<PlayerTouchMove>();
        }

        // Clear must run before OnStageInitialize, because Clear resets the group and stage to 1,
        // and OnStageInitialize then sets the real values along with stamina and limit time.
        PlayerEntity.Instance.Clear();

        GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");

        PlayerEntity.Instance.TotalCoinCount = (uint)coins.Length;
        PlayerEntity.OnStageInitialize( (uint)_groupNo, (uint)_stageNo );

        _playerEntity = PlayerEntity.Instance;
	}

	void Update () {
        _playerEntity.Update( _playerMove, Time.deltaTime );
    }
}
