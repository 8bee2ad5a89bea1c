/*
 * Scene-wide table of references and prefabs, filled through public fields and read by the other
 * tutorial classes via Singleton<Tutorial_GameObjectList>.Instance. It has no logic beyond its
 * OnDestroy hook.
 */
using UnityEngine;
public sealed class Tutorial_GameObjectList : Singleton<Tutorial_GameObjectList>
{
    /// <summary>
    /// Its position is the reference point for the win distance and terrain collider checks in
    /// Tutorial_GaMeSceneControl.
    /// </summary>
    public Transform player;
    public Animator player_anim;
    /// <summary>
    /// Overwritten on every MeetWin call with the transform of the current Win object.
    /// </summary>
    public Transform winObj;
    public Transform groundCheck;
    public Transform groundCheck2;
    public Transform groundCheck3;

    public Camera camera2d;

    public GameObject ui_Root;

    public AudioSource player_source;
    public AudioClip jump_up_clip;
    public AudioClip jump_fall_clip;

    public AudioSource stone_source;

    public AudioSource bgSound;
    public AudioClip bgSoundClip;
    public AudioClip strick_audio;
    public AudioClip Destroy_stone_audio;

    public AudioSource sousou_source;
    public AudioClip sprint_audio;

    public GameObject BackGround;
    public GameObject sprint_Halo;
    public GameObject Level1_wave;//第一关结尾的波纹

    public GameObject MapParent;
    /// <summary>
    /// Map block prefabs used by Tutorial_InstenceC.InstanceMap, which picks among Map_block_1 to
    /// Map_block_10 according to Ins.
    /// </summary>
    public Object Map_block_1;
    public Object Map_block_2;
    public Object Map_block_3;
    public Object Map_block_4;
    public Object Map_block_5;
    public Object Map_block_6;
    public Object Map_block_7;
    public Object Map_block_8;
    public Object Map_block_9;
    public Object Map_block_10;
    public Object Map_block_11;
    public Object Map_block_12;
    public Object Map_block_13;
    public Object Map_block_14;
    public Object Map_block_15;

    /// <summary>
    /// Parents for spawned clones. Tutorial_BackIn attaches BackGround_n copies to
    /// BackGroundParent, and Tutorial_MiddleBackIn attaches MiddleBackGround_n copies to
    /// MiddleBackGroundParent.
    /// </summary>
    public GameObject BackGroundParent;
    public GameObject MiddleBackGroundParent;
    //1号预制件
    public Object BackGround_1;
    public Object BackGround_2;
    public Object BackGround_3;
    public Object BackGround_4;
    public Object BackGround_5;
    public Object BackGround_6;
    public Object BackGround_7;
    public Object BackGround_8;
    public Object BackGround_9;
    public Object BackGround_10;
    //middle
    public Object MiddleBackGround_1;
    public Object MiddleBackGround_2;
    public Object MiddleBackGround_3;
    public Object MiddleBackGround_4;
    public Object MiddleBackGround_5;
    public Object MiddleBackGround_6;
    public Object MiddleBackGround_7;
    public Object MiddleBackGround_8;
    public Object MiddleBackGround_9;
    public Object MiddleBackGround_10;
    void OnDestroy()
    {
        OnApplicationQuit();
    }
}
