/*
 * Drives the tutorial each frame. While the player is alive and play isn't paused, it runs player
 * control, the lesson state check, layer scrolling and the win test, in that order. Outside that
 * gate it watches for a right swipe or the A key to start a sprint.
 */
using UnityEngine;
public sealed class Tutorial_GameStart : Singleton<Tutorial_GameStart>
{
    public float back_moveSpeed = 130f;
   
    void Start()
    {
        Singleton<Tutorial_UICalling>.Instance.alive = true;
        // Hands the next scene name to LoadingTest before play begins.
        LoadingTest.NextLevelName = Singleton<Tutorial_UICalling>.Instance.nextLevel;
    }
    // Update is called once per frame
    void Update()
    {
        if (Singleton<Tutorial_UICalling>.Instance.alive && !Singleton<Tutorial_UICalling>.Instance.b_Pause)
        {
            Singleton<Tutorial_NewPlayerControl>.Instance.PlayerStatus(Singleton<Tutorial_GameObjectList>.Instance.camera2d);
            Singleton<Tutorial_GaMeSceneControl>.Instance.Tutorial_state();
            Singleton<Tutorial_GaMeSceneControl>.Instance.BackMove(back_moveSpeed);
            if (Singleton<Tutorial_GaMeSceneControl>.Instance.MeetWin())
            {
                Singleton<Tutorial_UICalling>.Instance.Win();
            }
        }
        if (Singleton<Tutorial_GaMeSceneControl>.Instance.FingerControl_Translate(Singleton<Tutorial_GameObjectList>.Instance.camera2d) || Input.GetKeyDown(KeyCode.A))
        {
            // The sprint fires only while paused and with power of at least 12. With power 12 the
            // test gives 0 and passes, and with 11 it gives -1 and fails.
            if (Singleton<Tutorial_UICalling>.Instance.power - 12 >= 0 && Singleton<Tutorial_UICalling>.Instance.b_Pause)
            {
                Singleton<Tutorial_UICalling>.Instance.b_Pause = false;//是否Pause
                Singleton<Tutorial_GaMeSceneControl>.Instance.sprint2Finish = true;
                Singleton<TutorialCube>.Instance.TutorialPanelEnd(4);
                Singleton<Tutorial_NewPlayerControl>.Instance.flag = 4;
                Singleton<Tutorial_GameObjectList>.Instance.player.GetComponent<BoxCollider2D>().enabled = false;
                // Sprint_Control_Bar is called while power still holds its full value, because
                // power is zeroed only on the next line.
                Singleton<Tutorial_UICalling>.Instance.Sprint_Control_Bar();
                Singleton<Tutorial_UICalling>.Instance.power = 0;
                if (Singleton<Tutorial_NewPlayerControl>.Instance.can_Sprint)
                {
                    Singleton<Tutorial_PlayerManager>.Instance.Sprint();
                    Singleton<Tutorial_PlayerManager>.Instance.sprint_end_fall = false;
                }
            }
        }
    }
    void OnDestroy()
    {
        OnApplicationQuit();
    }
}
