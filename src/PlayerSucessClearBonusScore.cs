/*
 * Holds the clear-bonus label; Start sets nothing on it.
 */
using UnityEngine;

public class PlayerSucessClearBonusScore : MonoBehaviour {
    public UILabel _clearbonus;

    void Start() {
    }
}
