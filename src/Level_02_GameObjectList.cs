/*
 * Holds the level 2 scene references assigned in the inspector, which other scripts reach through
 * GM.Me().L2GL, and on Awake records Level_02 as the current player's level.
 */
using UnityEngine;

public class Level_02_GameObjectList : MonoBehaviour
{
    public Level_02_InstanceControl ic;
    public Transform player;
    public Object water_floor;
    public AudioSource destorySource;
    public GameObject sbfish;
    public Camera camera2d;
    public GameObject Super_sprint_Halo;
    public GameObject Invincible_Halo;
    public Transform ARObstacle;

    public GameObject BackGroundBack;
    public GameObject BackGroundTop;
    public GameObject BackGroundMiddle;
    public GameObject Ground;
    public GameObject Player;
    public Animator PlayerAnim;
    public GameObject Obstacle;
    public GameObject Bitting_Fish;
    public GameObject Bitting_Fish_2;


    /// <summary>
    /// Seventeen map block assets; no code in this file reads them.
    /// </summary>
    public Object Level2_Map_block_1;
    public Object Level2_Map_block_2;
    public Object Level2_Map_block_3;
    public Object Level2_Map_block_4;
    public Object Level2_Map_block_5;
    public Object Level2_Map_block_6;
    public Object Level2_Map_block_7;
    public Object Level2_Map_block_8;
    public Object Level2_Map_block_9;
    public Object Level2_Map_block_10;
    public Object Level2_Map_block_11;
    public Object Level2_Map_block_12;
    public Object Level2_Map_block_13;
    public Object Level2_Map_block_14;
    public Object Level2_Map_block_15;
    public Object Level2_Map_block_16;
    public Object Level2_Map_block_17;

    public GameObject groundMain;

    public GameObject GameSceneObject;
    public GameObject ui_Root;

    /// <summary>
    /// Awake runs before any Start in the loaded scene, so currLevel is already set when
    /// Level_02_GameStart.Start and the other Start methods run.
    /// </summary>
    public void Awake()
    {
        GameManager.instance.currentPlayer.currLevel = "Level_02";
    }

}
