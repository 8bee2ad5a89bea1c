/*
 * Holds the tutorial's score and power and runs the win, restart and next-level actions. ScoreAdd
 * raises score only in scene state 1 and raises power and power02 when their unlocks are set.
 * Power is capped at 12 and shown on the TutorialCube bar, and the dash in
 * Tutorial_NewPlayerControl spends it.
 */
using UnityEngine;

public sealed class Tutorial_UICalling : Singleton<Tutorial_UICalling> {

    void OnDestroy()
    {
        OnApplicationQuit();
    }

    public bool b_Pause;
    public UILabel _coinCount;
    public AudioSource _coinSound;
    public int score, power, power02;
    public string sceneName, nextLevel;
    public TweenPosition _winPanel;
    public GameObject player;
    public bool alive = true;

    public void ScoreAdd()
    {
        
		if(Singleton<Tutorial_GaMeSceneControl>.Instance.state == 1)
		{
			this.score++;
            Singleton<TutorialCube>.Instance.TutorialPanelRight();
		}
        if (Singleton<Tutorial_GaMeSceneControl>.Instance.AddPowerUnLock == true)
        {
            this.power++;
        }
        if (Singleton<Tutorial_GaMeSceneControl>.Instance.add2PowerUnLock == true)
        {
            this.power02++;
            print(power02);
        }

        // Power rises by one per call, so the cap holds it at 12, the exact value the dash needs.
        if(this.power > 12)
        {
            this.power = 12;
        }

        Singleton<TutorialCube>.Instance.TutorialCubeBarUp(this.power);
		
    }

    public void Sprint_Control_Bar()
    {
        Singleton<TutorialCube>.Instance.TutorialCubeBarDown();
    }

    public void Win()
    {
        Singleton<Tutorial_UICalling>.Instance.alive = false;
        Singleton<Tutorial_PlayerManager>.Instance.Dead();
        // Writes 0 under the keys named by sceneName and nextLevel.
        PlayerPrefs.SetInt(sceneName, 0);
        PlayerPrefs.SetInt(nextLevel, 0);
        _winPanel.gameObject.SetActive(true);
        _winPanel.PlayForward();
        
    }

    public void Restart()
    {
        // Loads the scene named by sceneName.
        Application.LoadLevel(sceneName);
    }

    public void NextLevel()
    {
        Application.LoadLevel("LoadingTest");
    }
}
