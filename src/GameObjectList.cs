/*
 * Holds scene references assigned in the Inspector and has no behaviour of its own. These cover
 * the player's transform and animator, ground-check points, audio sources with the clips played
 * through them, halo effects, and asset slots for characters, map blocks and two background
 * layers.
 */
using UnityEngine;

public class GameObjectList : MonoBehaviour {

	#region Public Properties

	public InstenceControl  ic;		//实例化管理器

	public Transform player;		//角色(3D研究对象)
	public AudioSource   destoryAudio;//破坏

	public Animator player_anim;		//角色动画
    
    public Transform Obstacle;	//障碍物储存位置

	public Transform winObj;		//目的地储存位置
	/// <summary>
	/// Player.Landing takes three points like these and reports ground if a line from the player to
	/// any one of them meets the Ground layer.
	/// </summary>
	public Transform groundCheck;	//角色碰撞地面
	public Transform groundCheck2;	//角色碰撞地面
	public Transform groundCheck3;	//角色碰撞地面

	public Transform gameScene;	//游戏场景

	public Camera camera2d;		//2D主相机

	public GameObject ui_Root;		//UIRoot

	//声音
	public AudioSource player_source;	//角色
	/// <summary>
	/// Clips are never played directly: each is assigned as an AudioSource's clip and then played,
	/// so one source can switch between the jump and landing sounds.
	/// </summary>
	public AudioClip jump_up_clip;	//跳跃
	public AudioClip jump_fall_clip;	//落地
	public AudioSource stone_source;	//石头碰撞
	public AudioSource bgSound;			//背景音乐
	public AudioClip holiluyaClip;      //游戏音乐
	public AudioClip bgSoundClip;		//背景音乐
	public AudioClip strick_audio;//碰撞

	public AudioClip Destroy_stone_audio;//破坏石头

	public AudioSource sousou_source;//加速音频
	public AudioClip sprint_audio;//加速音效

	public GameObject BackGround;//背景图片
	public GameObject sprint_Halo;//加速后的光环
	public GameObject Super_sprint_Halo;//超级加速光环
	public GameObject Invincible_Halo;//无敌光环

	public GameObject CharacterParent;
	/// <summary>
	/// These are typed as UnityEngine.Object rather than GameObject, so any asset can be assigned
	/// here, and anything instantiated from them comes back as Object.
	/// </summary>
	public Object Character_Malin;
	public Object Character_Blue;
	public Object Character_Green;
	public Object Character_Panada;

    
	public GameObject Level1_wave;//海浪

	public GameObject MapParent;
	/// <summary>
	/// There are eighteen separate slots, numbered 0 to 17, rather than an array, so adding a block
	/// needs a new field and a new Inspector assignment.
	/// </summary>
	public Object      Map_block_0;
	public Object      Map_block_1;
	public Object      Map_block_2;
	public Object      Map_block_3;
	public Object      Map_block_4;
	public Object      Map_block_5;
	public Object      Map_block_6;
	public Object      Map_block_7;
	public Object      Map_block_8;
	public Object      Map_block_9;
	public Object      Map_block_10;
	public Object      Map_block_11;
	public Object      Map_block_12;
	public Object      Map_block_13;
	public Object      Map_block_14;
	public Object      Map_block_15;
	public Object      Map_block_16;
	public Object      Map_block_17;



	public GameObject AngleLight;//天使光环
	public GameObject Angle;//天使喷烟
	public Animator   angleAnim;
	
	public GameObject whiteBall;//白球
	public Animator   whiteBallAnim;

	//Layer1
	public GameObject BackGroundParent;
    public GameObject MiddleBackGroundParent;

	/// <summary>
	/// Each of the two background layers has ten slots: BackGround_1 to _10 and MiddleBackGround_1
	/// to _10.
	/// </summary>
	public Object BackGround_1;//水面
	public Object BackGround_2;
	public Object BackGround_3;
	public Object BackGround_4;
	public Object BackGround_5;
	public Object BackGround_6;
	public Object BackGround_7;
	public Object BackGround_8;
	public Object BackGround_9;
	public Object BackGround_10;
	//Layers2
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

	#endregion

}
