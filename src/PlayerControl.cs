/*
 * Holds inspector-set scene references, stage, money and state flags, plus the Jang_State and
 * Player_SS enums. The shown Start and Update do nothing, so other code reads and writes these
 * public members.
 */
using UnityEngine;



public class PlayerControl : MonoBehaviour
{
    public RaycastHit hit;
    public RaycastHit hit2;
    public bool CanTouch;
    public bool Sontouch;
    
    public GameObject ilsiTop;
    public GameObject ilsiStop_Reload;

    public GameObject Sonbadak;
    public GUITexture Sonbadak_Gui;

    public GameObject PlusEffect;

    public GameObject mainMenu;
    public GameObject shop;
    public GameObject restartButton;
    public Camera uicamera;
    public GameObject Main_Ca;

    public int Stage;

    public int GetMoney;

    public bool SceneHold;

    public bool PlayerDeath;

    public GameObject DeathZone;

    /// <summary>
    /// The enum values take the ints 0 to 4 in declared order, so reordering them changes any
    /// stored or serialized numbers.
    /// </summary>
    public enum Jang_State
    {
        Jang1,
        Jang2,
        Jang3,
        Jang4,
        Jang5
    }
    public Jang_State Player_Jang_State;

    public enum Player_SS
    {
        Normal,
        Binsa,
        Death,
        Run,
        Runchange
    }
    public Player_SS Player_State;

    void Start()
    {
     

    }
    void Update()
    {
      
      
    }

}
