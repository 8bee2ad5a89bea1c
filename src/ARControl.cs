/*
 * Runs a timed round of matching AR markers. ScanTargetSelect picks the target panel, and the
 * parameterless overload also picks key and background sprites. After three seconds
 * TargetAnimation reveals them and opens the _tmpSelected gate. While stoptime is true,
 * RedExecuteTimes or BlueExecuteTimes counts _timeLeft down once a second and calls a fail method
 * at zero, so ScanTargetSelect must run before RedPlayTimes or BluePlayTimes. Recognized names
 * arrive through GetTargetKEY, GetTargetScreen and GetTargetPower, which store them and call
 * ScanTargetExecute to run the compare method for the current _insidegroup. Every win or fail path
 * clears the stored names and sets stoptime false, which ends the countdown loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vuforia;
using UnityEngine;
//管理ARControl
public class ARControl : MonoBehaviour {
	
	/// <summary>
	/// Flipped by a touch of four or more fingers in OnGUI, at most once every two seconds.
	/// </summary>
	private bool isShowDebug=false;
	/// <summary>
	/// Time.time of the last debug toggle, used for the two-second cooldown.
	/// </summary>
	private float CoolDown_;
	private bool testSuccess=false;
	/// <summary>
	/// Starting count in seconds, copied into _timeLeft by each ScanTargetSelect call.
	/// </summary>
	private int scanLastTime=30;
	

	public GameObject _ARChild;
	public GameObject _ARUIRoot;
	
	public GameObject _AnimationPanel_00;
	public GameObject _AnimationPanel_11;
	public GameObject _AnimationPanel_12;
	public GameObject _AnimationPanel_13;
	public GameObject _AnimationPanel_21;
	public GameObject _AnimationPanel_22;
	public GameObject _AnimationPanel_23;
	public GameObject _AnimationPanel_24;
	public GameObject _AnimationPanel_31;
	public GameObject _AnimationPanel_32;
	public GameObject _AnimationPanel_33;
	public GameObject _AnimationPanel_34;
	public GameObject _AnimationPanel_35;
	public GameObject _AnimationPanel_41;
	public GameObject _AnimationPanel_42;
	public GameObject _AnimationPanel_43;
	public GameObject _AnimationPanel_44;
	public GameObject _AnimationPanel_45;
	public GameObject _AnimationPanel_61;
	public GameObject _RedCountDownPanel;
	public GameObject _RedTarget;
	public GameObject _RedCountDownLable;
	public GameObject _BlueCountDownPanel;
	public GameObject _BlueTarget;
	public GameObject _BlueCountDownLable;
	public AudioSource _CountDownSound;
	
	/// <summary>
	/// Selects which compare method ScanTargetExecute runs. GROUP_00 also changes the label text
	/// and what happens when the red countdown ends.
	/// </summary>
	private ARGroup _insidegroup=ARGroup.GROUP_11;
	/// <summary>
	/// Seconds left, shared by the red and blue countdowns.
	/// </summary>
	private int _timeLeft=30;
	/// <summary>
	/// _tmpkey and _tmpscreen hold the last recognized key and screen names. The compare methods
	/// test them, and every win or fail clears them to empty.
	/// </summary>
	private string _tmpkey=String.Empty;
	private string _tmpscreen=String.Empty;
	/// <summary>
	/// Character reported on a match; TargetCompare sets it from m_key.
	/// </summary>
	private int _BackCharacter=(int)Character.MARLIN;
	/// <summary>
	/// Gate for the compare methods. It stays false until TargetAnimation reveals the target, so
	/// scans in the first three seconds after ScanTargetSelect are ignored.
	/// </summary>
	private bool _tmpSelected=false;
	
	
	/// <summary>
	/// Panel currently shown or scheduled. It starts null, and UnTargetAnimation and
	/// TargetAnimation dereference it, so a select or BegainEndLineScan call must set it first.
	/// </summary>
	private GameObject _AnimTarget;
	/// <summary>
	/// True while a countdown may run. The countdown loops break once it is false.
	/// </summary>
	private bool stoptime=false;

	/// <summary>
	/// m_key is 1 to 4 and m_bg is 1 to 12 in a random round, and both are 0 in the end-line round.
	/// m_bg also indexes m_pos_list.
	/// </summary>
	private int  m_key   = 0;
	private int  m_bg    = 0;
	/// <summary>
	/// End position of the key sprite's tween for each m_bg value. Awake fills keys 0 to 12, so
	/// every value ScanTargetSelect can produce has an entry.
	/// </summary>
	private Dictionary<int,Vector3> m_pos_list=null;
	/// <summary>
	/// Reused by getCurrBgAndKey, which overwrites and returns this same list on every call.
	/// </summary>
	private List<string> sendLineList=new List<string>{String.Empty,String.Empty,String.Empty};

	void OnGUI(){
		// OnGUI can run several times per frame, so the cooldown keeps one long touch from
		// toggling repeatedly.
		if(Input.touches.Length>=4&&Time.time-CoolDown_>2){
			CoolDown_=Time.time;
			isShowDebug=!isShowDebug;
		}
	}

	//初始化界面信息
	void Awake(){

		m_pos_list=new Dictionary<int,Vector3>();

		m_pos_list.Add( 0,new Vector3(0,30,0));
		m_pos_list.Add( 1,new Vector3(0,30,0));
		m_pos_list.Add( 2,new Vector3(93,55,0));
		m_pos_list.Add( 3,new Vector3(0,45,0));
		m_pos_list.Add( 4,new Vector3(35,-40,0));
		m_pos_list.Add( 5,new Vector3(50,40,0));
		m_pos_list.Add( 6,new Vector3(110,70,0));
		m_pos_list.Add( 7,new Vector3(115,2,0));
		m_pos_list.Add( 8,new Vector3(45,-30,0));
		m_pos_list.Add( 9,new Vector3(-10,30,0));
		m_pos_list.Add(10,new Vector3(100,-40,0));
		m_pos_list.Add(11,new Vector3(100,-40,0));
		m_pos_list.Add(12,new Vector3(77,21,0));

		
		Debug.Log("ARControl  Awake()");


	}


	public void Start () {

	}


	//初始化Unity变量
	void OnEnable () {
		// Outside the Windows editor, continuous autofocus is requested 0.1 s after enable and
		// then every second.
		if(Application.platform!=RuntimePlatform.WindowsEditor){
			InvokeRepeating("FocusMode",0.1f,1);
		}
	}

	public void showAR(){
		GM.Me().UC.b_Pause=true;
		GM.Me().UC.stop_IEnumerator=true;
		GM.Me().UC.EnemyUI ();
	}


	//Vuforia自动对焦
	private void FocusMode(){
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
	}
		

	//开始或者結束线路AR扫描
	//参数:
	//	起点或终点
	//		true :起点
	//		false:终点
	public void BegainEndLineScan(bool isShow){
		// Hide the previous panel before switching so it does not stay visible.
		if(_AnimTarget!=null){
			_AnimTarget.SetActive(false);
		}

		// Entering the end-line scan sets GROUP_00 and hides panel 11. Leaving restores panel 11
		// and GROUP_11 without showing it.
		if(isShow){
			_AnimTarget=_AnimationPanel_00;
			_insidegroup=ARGroup.GROUP_00;
			GM.Me().ST.showAR();
			_AnimationPanel_11.gameObject.SetActive(false);
			
		}else{
			_AnimTarget=_AnimationPanel_11;
			_insidegroup=ARGroup.GROUP_11;
		}

		Debug.Log("BegainEndLineScan() _insidegroup="+_insidegroup);

	}

	//显示AR扫描界面
	public void ScanTargetSelect(ARGroup group){
		// Unlike the parameterless overload, this one loads no sprites and leaves m_key and m_bg
		// as they are.
		Debug.Log("ScanTargetSelect  group="+group);
		_insidegroup = group;

		// Close the gate, mark the countdown as runnable, and cancel any pending reveal.
		// StopAllCoroutines also ends a red or blue countdown already running.
		_tmpSelected=false;
		stoptime=true;
		CancelInvoke("TargetAnimation");
		StopAllCoroutines();
		_timeLeft = scanLastTime;
		
		string txt = _timeLeft.ToString();
		// Only the end-line group prefixes the label, so 30 seconds reads "Scan for victory:30".
		if(ARGroup.GROUP_00==_insidegroup){
			txt = "Scan for victory:" + txt;
		}

		// Groups 00 to 45 write the red label and reveal their own panel after three seconds, and
		// GROUP_61 uses the blue label. Groups 62 to 64 keep only the reset above, leaving
		// _AnimTarget unchanged and scheduling no reveal.
		switch(_insidegroup){


		
		case ARGroup.GROUP_00:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_00;
			Invoke("TargetAnimation",3f);
			break;



		case ARGroup.GROUP_11:

			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_11;
			Invoke("TargetAnimation",3f);
			break;

		
		case ARGroup.GROUP_12:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_12;
			Invoke("TargetAnimation",3f);
			break;


		case ARGroup.GROUP_13:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_13;
			Invoke("TargetAnimation",3f);
			break;


		//第二组
		case ARGroup.GROUP_21:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_21;
			Invoke("TargetAnimation",3f);
			break;


		case ARGroup.GROUP_22:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_22;
			Invoke("TargetAnimation",3f);
			break;

		case ARGroup.GROUP_23:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_23;
			Invoke("TargetAnimation",3f);
			break;


		case ARGroup.GROUP_24:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_24;
			Invoke("TargetAnimation",3f);
			break;


			//第3组
		case ARGroup.GROUP_31:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_31;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_32:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_32;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_33:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_33;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_34:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_34;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_35:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_35;
			Invoke("TargetAnimation",3f);
			break;
			//第四组
		case ARGroup.GROUP_41:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_41;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_42:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_42;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_43:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_43;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_44:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_44;
			Invoke("TargetAnimation",3f);
			break;
		case ARGroup.GROUP_45:
			_RedCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_45;
			Invoke("TargetAnimation",3f);
			break;         
			//第六组
		case ARGroup.GROUP_61:
			_BlueCountDownLable.GetComponent<UILabel>().text = txt;
			_AnimTarget=_AnimationPanel_61;
			Invoke("TargetAnimation",3f);

			Debug.Log("case ARGroup.GROUP_61="+ARGroup.GROUP_61);
			break;
		case ARGroup.GROUP_62:		
			break;
		case ARGroup.GROUP_63:		
			break;
		case ARGroup.GROUP_64:		
			break;
		}


	}





	/// <summary>
	/// Uses the group already in _insidegroup. GROUP_00 gets the end-line panel and sprites; any
	/// other group gets panel 11 with a random key and background.
	/// </summary>
	public void ScanTargetSelect(){

		Debug.Log("=======ScanTargetSelect() ");
		_tmpSelected=false;
		stoptime=true;
		CancelInvoke("TargetAnimation");
		StopAllCoroutines();
		_timeLeft = scanLastTime;
		
		string txt = _timeLeft.ToString();
		if(ARGroup.GROUP_00==_insidegroup){
			txt = "Scan for victory:" + txt;
			_AnimTarget=_AnimationPanel_00;
		}else{
			_AnimTarget=_AnimationPanel_11;
		}

		
		_RedCountDownLable.GetComponent<UILabel>().text = txt;
		
		// Random.Range with ints excludes the upper bound, so m_key is 1..4 and m_bg is 1..12.
		m_key   = UnityEngine.Random.Range(1,5);
		m_bg    = UnityEngine.Random.Range(1,13);


		string keyPath,bgPath;
		
		// The end-line round zeroes both indices, so the width stays 240 and the key tween ends at
		// m_pos_list[0].
		if(ARGroup.GROUP_00==_insidegroup){
			m_key=0;
			m_bg=0;
			
			
			List<string> endlineList=getCurrBgAndKey();
			
			// The background loads as AR/endlineBg, and the key as AR/endlineKey plus the player's
			// color plus a 0 suffix.
			bgPath = "AR/"+endlineList[0];
			keyPath = "AR/"+endlineList[1]+"0";
		}else{
			
			// Random paths run from AR/key1 to AR/key4 and AR/bg1 to AR/bg12, without the zero
			// padding TargetCompare expects in the recognized background name.
			keyPath = "AR/key"+m_key;
			bgPath = "AR/bg"+m_bg;
		}

		
		// The panel needs children named 2D1_1 and 2D1_2, and Resources.Load returns null for a
		// missing path. Either gap makes the following lines throw.
		UI2DSprite  temp_bg =_AnimTarget.transform.FindChild("2D1_1").GetComponent<UI2DSprite>()	;
		Sprite  temp_bgsprite =Resources.Load<Sprite>(bgPath)	;
		
		// The display width is 240, except bg4 at 480 and bg12 at 360.
		int width=240;

		if(m_bg==4){
			width=480;
		}
		
		if(m_bg==12){
			width=360;
		}

		
		// Height keeps the texture's proportions: a 480x240 texture at width 240 gives 240x120.
		temp_bg.SetDimensions(width,(int)((float)temp_bgsprite.texture.height/temp_bgsprite.texture.width*width));
		temp_bg.sprite2D =temp_bgsprite;
		
		_AnimTarget.transform.FindChild("2D1_2").GetComponent<UI2DSprite>().sprite2D =Resources.Load<Sprite>(keyPath);
		// The tween target is set here, before TargetAnimation replays the tween three seconds
		// later.
		_AnimTarget.transform.FindChild("2D1_2").GetComponent<TweenPosition>().to=m_pos_list[m_bg];
		Invoke("TargetAnimation",3f);

		Debug.Log("=============== m_key="+m_key);
		Debug.Log("=============== m_bg="+m_bg);
	}
			


	/// <summary>
	/// Fills the shared list: [0] the end-line background name, [1] the end-line key name ending in
	/// the current player's color, [2] the combined-marker name.
	/// </summary>
	private List<string> getCurrBgAndKey(){
		
		sendLineList[0]="endlineBg";
		sendLineList[1]="endlineKey"+GameManager.instance.currentPlayer.color;
		sendLineList[2]="endlineCombine";
		return sendLineList;
	}
	
	//执行AR扫描
	public void ScanTargetExecute(){
		// Only groups 61, 11 and 00 have a compare here. For any other group the stored names are
		// kept but nothing is tested.
		switch(_insidegroup){


		case ARGroup.GROUP_61:
			TargetCompare61();
			break;



		//第一组AR
		case ARGroup.GROUP_11:
			TargetCompare();
			break;

		//终点	AR
		case ARGroup.GROUP_00:
			TargetCompare00();
			break;
		}
	}
	
	public void ShowARChild(){
		_ARChild.SetActive(true);
	}
	
	public void HideARChild(){
		_ARChild.SetActive(false);
	}
	
	public void ShowARUIRoot(){
		_ARUIRoot.SetActive(true);
	}
	
	public void HideARUIRoot(){
		_ARUIRoot.SetActive(false);
	}
//=========================红色倒计时=====================
	public void RedInitTimes(){
		// Hides the target panel, so _AnimTarget must be set. It also disables the label tweens,
		// which the countdown enables only in its last three seconds.
		UnTargetAnimation();
		_RedCountDownPanel.SetActive(true);
		_RedCountDownLable.gameObject.GetComponent<TweenAlpha>().enabled= false;
		_RedCountDownLable.gameObject.GetComponent<TweenScale>().enabled =false;
	}
	
	public void RedPlayTimes(){
		RedInitTimes();
		// Started by name so RedPauseTimes can stop it with StopCoroutine(string).
		StartCoroutine("RedExecuteTimes");
	}
	
	public void RedPauseTimes(){
		StopCoroutine("RedExecuteTimes");
		_RedCountDownPanel.SetActive(false);
	}
	
	/// <summary>
	/// Each tick waits one second, decrements, enables the pulse tweens below 4, handles zero, then
	/// refreshes the label and plays the sound. From 30, the tweens start at 3 and the fail path
	/// runs on the thirtieth tick.
	/// </summary>
	IEnumerator RedExecuteTimes(){
		while(_timeLeft>0){
			// The check runs before the wait, so setting stoptime false alone still lets a pending
			// tick finish; RedPauseTimes stops the coroutine at once.
			if(!stoptime){
				_RedCountDownPanel.SetActive(false);
				break;
			}
			yield return new WaitForSeconds(1f);
			
			_timeLeft-=1;
			if(_timeLeft<4){
				_RedCountDownLable.gameObject.GetComponent<TweenAlpha>().enabled= true;
				_RedCountDownLable.gameObject.GetComponent<TweenScale>().enabled =true;
				_RedCountDownLable.gameObject.GetComponent<TweenScale>().PlayForward();
			}
			if(_timeLeft==0){
				_RedCountDownLable.gameObject.GetComponent<TweenAlpha>().enabled= false;
				_RedCountDownLable.gameObject.GetComponent<TweenScale>().enabled =false;
				_RedCountDownPanel.SetActive(false);
				// On the end-line round a timeout also calls pauseScene and Is_Fail and drops back
				// to GROUP_11. The label written below then shows the bare number.
				if(ARGroup.GROUP_00==_insidegroup){
					SetFailLevel();
					GM.Me().UC.pauseScene();
					GM.Me().UC.Is_Fail();
					_insidegroup=ARGroup.GROUP_11;
				}else{
					SetFailLevel();
				}
			}
			string txt = _timeLeft.ToString();
			if(ARGroup.GROUP_00==_insidegroup){
				txt = "Scan for victory:" + txt;
			}
			_RedCountDownLable.gameObject.GetComponent<UILabel>().text = txt;
			_CountDownSound.Play();
		}
	}
//=====================================================	
//=========================蓝色倒计时=====================
	public void BlueInitTimes(){
		UnTargetAnimation();
		_BlueCountDownPanel.SetActive(true);
		_BlueCountDownLable.gameObject.GetComponent<TweenAlpha>().enabled= false;
		_BlueCountDownLable.gameObject.GetComponent<TweenScale>().enabled =false;
	}
	
	public void BluePlayTimes(){
		BlueInitTimes();
		StartCoroutine("BlueExecuteTimes");
	}
	
	public void BluePauseTimes(){
		StopCoroutine("BlueExecuteTimes");
		_BlueCountDownPanel.SetActive(false);
	}
	
	/// <summary>
	/// Counts down as the red one does; at zero the death scan is lost.
	/// </summary>
	IEnumerator BlueExecuteTimes(){
		while(_timeLeft>0){
			if(!stoptime){
				_BlueCountDownPanel.SetActive(false);
				break;
			}
			yield return new WaitForSeconds(1f);
			
			_timeLeft-=1;
			if(_timeLeft<4){
				_BlueCountDownLable.gameObject.GetComponent<TweenAlpha>().enabled= true;
				_BlueCountDownLable.gameObject.GetComponent<TweenScale>().enabled =true;
				_BlueCountDownLable.gameObject.GetComponent<TweenScale>().PlayForward();
			}
			if(_timeLeft==0){
				_BlueCountDownLable.gameObject.GetComponent<TweenAlpha>().enabled= false;
				_BlueCountDownLable.gameObject.GetComponent<TweenScale>().enabled =false;
				_BlueCountDownPanel.SetActive(false);
				// A blue timeout reports through SetPowerFailLevel, and its label never gets the
				// victory prefix.
				SetPowerFailLevel();
			}
			_BlueCountDownLable.gameObject.GetComponent<UILabel>().text = _timeLeft.ToString();
			_CountDownSound.Play();
		}
	}
	
	//获取从桥边传过来的关键字
	public void GetTargetKEY(String key){
		// Each key or screen arrival re-runs the compare for the current group. A match therefore
		// needs both values present, in either order, while _tmpSelected is true.
		_tmpkey = key;
		ScanTargetExecute();
		
		Debug.Log("GetTargetKEY() key="+key);
		
	}
	
	//获取从桥边传过来的屏幕号
	public void GetTargetScreen(String screen){
		_tmpscreen = screen;
		ScanTargetExecute();
		
		Debug.Log("GetTargetScreen() screen="+screen);
		
	}
	//获取从桥边过来的核弹信号
	public void GetTargetPower(String power){
		// Power markers are stored in _tmpscreen, the field TargetCompare61 checks.
		_tmpscreen=power;
		ScanTargetExecute();
		
		Debug.Log("GetTargetPower() power="+power);
		
	}
	
	//AR扫描成功
	public void SetWinLevel(int _Character){
		// Clearing the stored names keeps a stale key or screen from matching in the next round.
		// Setting stoptime false ends a countdown loop at its next check.
		stoptime=false;
		_tmpscreen=string.Empty;
		_tmpkey=string.Empty;
						ScanCommon._Character=_Character;
						GM.Me().UC.ARSuccess();
        MySington<PlayerEndManager>.Instance.instance.FreshView(false);
	}
	
	//AR扫描失败
	public void SetFailLevel(){
		stoptime=false;
		_tmpscreen=string.Empty;
		_tmpkey=string.Empty;
						ScanCommon._Character=0;
						GM.Me().UC.ARDefeat();
	}

//===================核弹AR==================
	//AR扫描成功
	public void SetDiePowerWinLevel(int _Character){
		stoptime=false;
		_tmpscreen=string.Empty;
		_tmpkey=string.Empty;
			GM.Me().UC.DieARSuccess();
	}
	
	//AR扫描失败
	public void SetPowerFailLevel(){
		stoptime=false;
		_tmpscreen=string.Empty;
		_tmpkey=string.Empty;
			GM.Me().UC.DieARDefeat();
	}
	
	//执行动画
	public void TargetAnimation(){
		// Opens the scan gate and shows the panel. ResetToBeginning between the two PlayForward
		// calls restarts the key tween from its start toward the m_pos_list target.
		_tmpSelected=true;
		_AnimTarget.SetActive(true);
		_AnimTarget.transform.FindChild("2D1_2").GetComponent<TweenPosition>().PlayForward();
		_AnimTarget.transform.FindChild("2D1_2").GetComponent<TweenPosition>().ResetToBeginning();
		_AnimTarget.transform.FindChild("2D1_2").GetComponent<TweenPosition>().PlayForward();
		// Cancel any other pending reveal so it does not replay the tween.
		CancelInvoke("TargetAnimation");
		
		Debug.Log("=======TargetAnimation() ");
		
	}
	
	//核对AR
	public void TargetCompare(){

		// Recognized background names are zero-padded to two digits: m_bg 7 gives bg07, and m_bg
		// 12 gives bg12.
		string t_Bg="bg"+m_bg;

		if(m_bg<10){
			t_Bg="bg0"+m_bg;
		}


		// All three must hold. For example, m_key 3 and m_bg 7 need key3 in _tmpkey and bg07 in
		// _tmpscreen after the reveal.
		if(_tmpkey.Equals("key"+m_key)
		   && _tmpscreen.Equals(t_Bg)
		   && _tmpSelected.Equals(true)
		   ){



			// Keys 1 to 4 map to BLUE, MARLIN, GREEN and BANDA, which is not the Character enum
			// order, where MARLIN is 1.
			switch(m_key){
			case 1:_BackCharacter=(int)Character.BLUE;
				break;
			case 2:_BackCharacter=(int)Character.MARLIN;
				break;
			case 3:_BackCharacter=(int)Character.GREEN;
				break;
			case 4:_BackCharacter=(int)Character.BANDA;
				break;
			}
			
			Debug.Log("=======TargetCompare()  _BackCharacter="+_BackCharacter);	
			
			UnTargetAnimation();
			RedPauseTimes();
			// With ColliderControl.meetWin set, the match goes through showWin instead of
			// SetWinLevel. Setting GROUP_00 first makes showWin pause the scene, and clearing the
			// flag makes the next match a normal win.
			if(ColliderControl.meetWin)
			{
				_insidegroup = ARControl.ARGroup.GROUP_00;
				showWin();
				ColliderControl.meetWin=false;
			}
			else
			{
				SetWinLevel(_BackCharacter);
			}
			_tmpSelected=false;
			testSuccess=false;
		}
	}
	
	
	
	//核对AR
	public void TargetCompare00(){

		if(_tmpSelected==false)
			return;

		List<string> endlineList=getCurrBgAndKey();
		

		Debug.Log("TargetCompare00()  _tmpscreen="+_tmpscreen+"  _tmpkey="+_tmpkey);
		Debug.Log("TargetCompare00()  endlineList[0]="+endlineList[0]+"  endlineList[1]");
		Debug.Log("TargetCompare00()  endlineList[2]="+endlineList[2]);
		
		if(_tmpSelected){	



			// These are substring matches. A key containing endlineCombine wins alone; otherwise
			// the screen must contain endlineBg and the key must contain endlineKey plus the
			// player's color.
			if(_tmpkey.Contains(endlineList[2])||(_tmpscreen.Contains(endlineList[0]) && _tmpkey.Contains((endlineList[1])))){
				showWin();
			}

		}
	}
	
	/// <summary>
	/// Win path shared by TargetCompare and TargetCompare00. It stops the red countdown, clears
	/// state and reports success and the win, and for GROUP_00 pauses the scene.
	/// BegainEndLineScan(false) then hides the panel and resets _AnimTarget to panel 11 and the
	/// group to GROUP_11.
	/// </summary>
	private void showWin(){

		UnTargetAnimation();
		RedPauseTimes();
		
		stoptime=false;
		_tmpscreen=string.Empty;
		_tmpkey=string.Empty;
		
		ScanCommon._Character=0;
		GM.Me().UC.ARSuccess();
		_tmpSelected=false;


		GM.Me().UC.showWin();
		
		Debug.Log("win！");
		
		if(ARGroup.GROUP_00==_insidegroup){
			GM.Me().UC.pauseScene();
			_insidegroup=ARGroup.GROUP_11;
		}
		
		
		BegainEndLineScan(false);
	}
	
	/// <summary>
	/// TargetCompare11 to TargetCompare45 each accept one fixed pair of character name and screen
	/// marker. On a match they stop the red countdown and report that character through
	/// SetWinLevel.
	/// </summary>
	public void TargetCompare11(){
		if(_tmpkey.Equals(ARKeyComment.GREEN)
		   && _tmpscreen.Equals(ARKeyComment.key_11)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.GREEN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare12(){
		if(_tmpkey.Equals(ARKeyComment.MARLIN)
		   && _tmpscreen.Equals(ARKeyComment.key_12)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.MARLIN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare13(){
		if(_tmpkey.Equals(ARKeyComment.BANDA)
		   && _tmpscreen.Equals(ARKeyComment.key_8)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.BANDA;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare21(){
		if(_tmpkey.Equals(ARKeyComment.GREEN)
		   && _tmpscreen.Equals(ARKeyComment.key_1)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.GREEN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare22(){
		if(_tmpkey.Equals(ARKeyComment.BANDA)
		   && _tmpscreen.Equals(ARKeyComment.key_2)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.BANDA;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare23(){
		if(_tmpkey.Equals(ARKeyComment.GREEN)
		   && _tmpscreen.Equals(ARKeyComment.key_3)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.GREEN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	/// <summary>
	/// Shares key_1 with TargetCompare21, so only the character name tells the two apart; key_4,
	/// key_6, key_7 and key_10 are shared the same way.
	/// </summary>
	public void TargetCompare24(){
		if(_tmpkey.Equals(ARKeyComment.BANDA)
		   && _tmpscreen.Equals(ARKeyComment.key_1)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.BANDA;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare31(){
		if(_tmpkey.Equals(ARKeyComment.MARLIN)
		   && _tmpscreen.Equals(ARKeyComment.key_7)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.MARLIN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare32(){
		if(_tmpkey.Equals(ARKeyComment.BANDA)
		   && _tmpscreen.Equals(ARKeyComment.key_10)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.BANDA;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare33(){
		if(_tmpkey.Equals(ARKeyComment.GREEN)
		   && _tmpscreen.Equals(ARKeyComment.key_9)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.GREEN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare34(){
		if(_tmpkey.Equals(ARKeyComment.MARLIN)
		   && _tmpscreen.Equals(ARKeyComment.key_10)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.MARLIN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare35(){
		if(_tmpkey.Equals(ARKeyComment.GREEN)
		   && _tmpscreen.Equals(ARKeyComment.key_7)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.GREEN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare41(){
		if(_tmpkey.Equals(ARKeyComment.MARLIN)
		   && _tmpscreen.Equals(ARKeyComment.key_5)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.MARLIN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare42(){
		if(_tmpkey.Equals(ARKeyComment.GREEN)
		   && _tmpscreen.Equals(ARKeyComment.key_6)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.GREEN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare43(){
		if(_tmpkey.Equals(ARKeyComment.MARLIN)
		   && _tmpscreen.Equals(ARKeyComment.key_4)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.MARLIN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare44(){
		if(_tmpkey.Equals(ARKeyComment.BANDA)
		   && _tmpscreen.Equals(ARKeyComment.key_4)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.BANDA;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	public void TargetCompare45(){
		if(_tmpkey.Equals(ARKeyComment.MARLIN)
		   && _tmpscreen.Equals(ARKeyComment.key_6)
		   && _tmpSelected.Equals(true)
		   ){
			_BackCharacter=(int)Character.MARLIN;
			UnTargetAnimation();
			RedPauseTimes();
			SetWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	//核对AR   核弹专用
	public void TargetCompare61(){
		// Only the power marker in _tmpscreen is tested and _tmpkey is ignored. A match stops the
		// blue countdown rather than the red one.
		Debug.Log("=======TargetCompare61() ");	
		
		if(_tmpscreen.Equals(ARKeyComment.POWER_PIG)
		   && _tmpSelected.Equals(true)
		   ){	
			UnTargetAnimation();
			BluePauseTimes();
			SetDiePowerWinLevel(_BackCharacter);
			_tmpSelected=false;
		}
	}
	
	/// <summary>
	/// Throws if no panel has been assigned yet.
	/// </summary>
	public void UnTargetAnimation(){
		_AnimTarget.SetActive(false);
	}
	
	/// <summary>
	/// Logs the name of each active GameObject to the NGUI debug output.
	/// </summary>
	public void ToolsList(){
		var obj = FindObjectsOfType(typeof(GameObject)) as GameObject [];
		foreach (GameObject Target in obj) {
			NGUIDebug.Log ("name : "+Target.name);
		}
		
	}
	
	
	/// <summary>
	/// Each value equals the digits in its name. 0 is the end-line scan, and 61 uses the blue label
	/// and TargetCompare61.
	/// </summary>
	public enum ARGroup{
		GROUP_00=0,
		GROUP_11=11,
		GROUP_12=12,
		GROUP_13=13,

		GROUP_21=21,
		GROUP_22=22,
		GROUP_23=23,
		GROUP_24=24,

		GROUP_31=31,
		GROUP_32=32,
		GROUP_33=33,
		GROUP_34=34,
		GROUP_35=35,

		GROUP_41=41,
		GROUP_42=42,
		GROUP_43=43,
		GROUP_44=44,
		GROUP_45=45,

		GROUP_61=61,
		GROUP_62=62,
		GROUP_63=63,
		GROUP_64=64
	}
	
	/// <summary>
	/// Numbered in blocks: POWER 1 to 4, SCAN 5 to 8 and SCREEN 11 to 22, with no members at 9 or
	/// 10.
	/// </summary>
	public enum ARList{
		POWER_1=1,
		POWER_2=2,
		POWER_3=3,
		POWER_4=4,
		
		SCAN_1=5,
		SCAN_2=6,
		SCAN_3=7,
		SCAN_4=8,
		
		SCREEN_1=11,
		SCREEN_2=12,
		SCREEN_3=13,
		SCREEN_4=14,
		SCREEN_5=15,
		SCREEN_6=16,
		SCREEN_7=17,
		SCREEN_8=18,
		SCREEN_9=19,
		SCREEN_10=20,
		SCREEN_11=21,
		SCREEN_12=22
	}
	
	/// <summary>
	/// _BackCharacter stores these values as int, and SetWinLevel passes them to
	/// ScanCommon._Character; failure writes 0 there instead.
	/// </summary>
	public enum Character{
		MARLIN=1,
		BLUE=2,
		GREEN=3,
		BANDA=4
	}
	
	
}
