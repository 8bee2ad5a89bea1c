/*
 * Controls the AR scan scene. CloseNote hides the two notes, shows the sight and starts a
 * 30-second timer, and ARIsWin maps a result number to a success report on UC. Results 1 to 3 also
 * call ScanOn on the level 2 or level 1 UI, chosen by scene name. When the timer runs out, the
 * scan counts as a defeat.
 */
using UnityEngine;
using System.Collections;

public sealed class ScanCommon : Singleton<ScanCommon>
{
	
	///<summary>
	///AR场景控制
	///</summary>
	
	public static int _Character = 0;
	
	
	
	public GameObject _obj1;
	public GameObject _obj2;
	GameObject _noteobj1;
	GameObject _noteobj2;
	GameObject _noteobj3;
	
	public GameObject _TimeLine;
	public GameObject _WinPanel;
	public GameObject _WrongPanel;
	public GameObject _sight;
	
	bool _closeBool;


    public AudioSource _didaSound;

    /// <summary>
    /// The tweens start disabled so they only play in the timer's last three seconds.
    /// </summary>
    void Awake()
    {
        _TimeLine.gameObject.GetComponent<TweenScale>().enabled = false;
        _TimeLine.gameObject.GetComponent<TweenAlpha>().enabled = false;
    }

    void Start()
    {
        _TimeLine.gameObject.SetActive(false);
    } 
    void Update()
    { 
    }
	
	public void ARSceneRight()
	{
		GM.Me().UC.DieARSuccess();
		OnApplicationQuit();
	}
	
	public void ARSceneWrong()
	{
		GM.Me().UC.TreeSkillARDefeat();

	}
	
	public void ARPower1Right()
	{
		GM.Me().UC.InvincibleARSuccess();
		OnApplicationQuit();
		
		if(GM.Me().UC.sceneName.Equals("Level_02")){
            Singleton<UILevel2Common>.Instance.ScanOn2();
		}else{

            Singleton<UILevel1Common>.Instance.ScanOn();
		}
	}
	
	public void ARPower2Right()
	{
		GM.Me().UC.GoldX2ARSuccess();
		OnApplicationQuit();
		if(GM.Me().UC.sceneName.Equals("Level_02")){
			print("GM.Me().UC.sceneName : "+GM.Me().UC.sceneName);
            Singleton<UILevel2Common>.Instance.ScanOn2();
		}else{

            Singleton<UILevel1Common>.Instance.ScanOn();
		}
	}
	
	public void ARPower3Right()
	{
		GM.Me().UC.SprintSkillARSuccess();
		OnApplicationQuit();
		if(GM.Me().UC.sceneName.Equals("Level_02")){
            Singleton<UILevel2Common>.Instance.ScanOn2();
		}else{

            Singleton<UILevel1Common>.Instance.ScanOn();
		}
	}
	
	public void GCScene()
	{
		GCScenes(_obj1);
		GCScenes(_obj2);
	}
	
	public void GCScenes(GameObject other)
	{
		Destroy(other.gameObject);
	}
	
	public void CloseNote()
	{

		// GameObject.Find only returns active objects, so both notes must be active and carry
		// exactly these names when this runs.
		_noteobj1 = GameObject.Find("ui_ar_note1");
		_noteobj2 = GameObject.Find("ui_ar_note2");
		
		_noteobj1.gameObject.SetActive(false);
		_noteobj2.gameObject.SetActive(false);
		_closeBool = true;
		_sight.gameObject.SetActive(true);
		
		_TimeLine.gameObject.SetActive(true);
		_TimeLine.gameObject.GetComponent<UILabel>().text = "30";
		// Started by name so that StopTimeline can stop it by the same name.
		StartCoroutine("TimeLine");
	}
	
	public void ARIsWin(int num)
	{
		_closenote();
		// Any number other than 1 to 4 only closes the notes and stops the timer.
		switch(num)
		{
		case 1:
			ARPower1Right();
			break;
			
		case 2:
			ARPower2Right();
			break;
			
		case 3:
			ARPower3Right();
			break;
			
		case 4:
			ARSceneRight();
			break;
		}
	}
	
	public void _closenote()
	{
		// If the notes were never closed they are closed now; this also starts the timer, which
		// the next line stops at once.
		if(_closeBool.Equals(false))
		{
			CloseNote();
		}
		StopTimeline();
	}

	public void ARIsFail()
	{
	}
	
	public void StopTimeline()
	{
		StopCoroutine("TimeLine");
	}
	
	IEnumerator TimeLine()
	{
		int i = 30;
		while(i>0){
            if (i <= 10)
            {
                _TimeLine.gameObject.GetComponent<UILabel>().color = Color.red;
            }
            if (i <= 3)
            {
                _TimeLine.gameObject.GetComponent<TweenScale>().enabled = true;
                _TimeLine.gameObject.GetComponent<TweenAlpha>().enabled = true;
                _TimeLine.gameObject.GetComponent<TweenScale>().PlayForward();
                _TimeLine.gameObject.GetComponent<TweenAlpha>().PlayForward();
            }
			// Each second the tick plays and the label drops by one, so the defeat call comes 30
			// seconds after the start unless StopTimeline runs first. The label turns red from 10
			// and pulses from 3.
			yield return new WaitForSeconds(1);
            _didaSound.Play();
			i--;
			_TimeLine.gameObject.GetComponent<UILabel>().text = i.ToString();
            if (i == 0)
            {
                _TimeLine.gameObject.GetComponent<TweenScale>().enabled = false;
                _TimeLine.gameObject.GetComponent<TweenAlpha>().enabled = false;
            }
		}
		ARSceneWrong();
	}
}
