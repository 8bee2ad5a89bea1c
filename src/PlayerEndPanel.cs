/*
 * Shows the end-of-turn result for the current player. It pauses play and picks a random move tip
 * whose step change is added to the player's position. It then shows either a congrats message
 * with ten flying coins or a sorry message. Each coin that lands adds one to the score, and the
 * last one may swap this panel for the win tips panel, which brings it back when closed.
 * NextPlayer then moves on to the next level or the next player.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerEndPanel : MonoBehaviour
{
 
    public string[] tips;
 
    private int isLandIndex = 12;

    
    private int UnderwaterIndex = 13;
    
    public UILabel label;
    public UILabel coins;

    public UISprite head;

    public UILabel title;

    public UILabel moveLabel;

    public UILabel  eronCoinLabel;

    private bool arFail = false;

   /// <summary>
   /// add coin 
   /// </summary>
    public UILabel currentCoin;

    public UISprite coinIcon;

    private int addCoinTotal = 10;

    private bool isShowNextLevel;

    /// <summary>
    /// Step change added for each tip index: 0 to 5 move forward 1 to 6, 6 to 9 move back 1 to 4,
    /// and 10 to 13 add nothing.
    /// </summary>
    private List<int> stepList = new List<int>(){1,2,3,4,5,6,-1,-2,-3,-4,0,0,0,0};
    private static bool isInit = false;


    void Awake()
    {

    }

    public void FreshView(bool fail)
    {
        GM.Me().UC.b_Pause = true;//阻止游戏继续
        GM.Me().UC.updateCurrInfo(fail);
        arFail = fail;
        int headSuffix = 1;
        int addCoin = addCoinTotal;
         int index = getRandomIndex(fail);
        moveLabel.text = tips[index];
        title.text = "CONGRATS!";
        coins.text = GameManager.instance.currentPlayer.currScore + "";
        if (fail)
        {

            headSuffix = 2;
            title.text = "SORRY!";
            addCoin = 0;

        }
        else
        {
           showAddCoinMotion();
        }

        eronCoinLabel.text = "[ffff00]" + addCoin + " Coins Earned";
        currentCoin.text = GM.Me().UC.score + "";
        head.spriteName = GameManager.instance.currentPlayer.color + "" + headSuffix;
        // In next-level mode the tip is replaced by the island or underwater tip and the panel
        // stays up. The random step change has already been applied by this point.
        if (isShowNextLevel)
        {
            moveLabel.text = tips[getNextLevelIndex()];
            return;
            
        }
        // Otherwise the panel is hidden, and a success hands over to ArDoSuccess.
        gameObject.SetActive(false);
        if (arFail.Equals(false))
        {
            GM.Me().UC.ArDoSuccess();

        }
        else
        {
            if (fail)
            {
                gameObject.SetActive(true);
            }
           
        }
    }

    int getNextLevelIndex()
    {
        if (GameManager.instance.currentPlayer.currLevel.Equals("Level_02"))
        {
            return isLandIndex;
        }
        else
        {
            return UnderwaterIndex;
        }
    }

    public void showNextLevel()
    {
        isShowNextLevel = true;
    }


    private int getRandomIndex(bool isFail)
    {
      
        int step = GameManager.instance.currentPlayer.currStep;
        int index = 0;
        if(step<7)
        {
            index = Random.Range(0, 5);
        }
        // Integer Random.Range excludes the max, so above step 17 the roll is 0 to 98 and can
        // reach the 90-and-up band; otherwise it is 0 to 88. Example: at step 20, a roll of 95
        // followed by an index of 8 adds -3, leaving step 17.
        if (step > 17)
        {
            index = getIndexPercent(0, 99, isFail);
        }
        else
        {
            index = getIndexPercent(0, 89, isFail);
        }
        GameManager.instance.currentPlayer.currStep += stepList[index];


        return index;
    }


    int getIndexPercent(int min, int max,bool isFail)
    {
        // Below 70 gives a forward tip; 70 to 89 adds small backward steps; 90 and up can reach
        // any move tip up to 11. Failing always picks a backward or zero tip.
        int index = Random.Range(min, max);
        if (0 <= index && index < 70)
        {
            // (0,5) gives tips 0 to 4, moving forward 1 to 5; (6,9) gives tips 6 to 8, moving back
            // 1 to 3.
            index = Random.Range(0, 5);
			if(isFail){
				index = Random.Range(6,9);
			}
        }
        else if (70 <= index && index <= 89)
        {
            index = Random.Range(0, 9);
			if(isFail){
				index = Random.Range(6,9);
			}
        }
        else if (90 <= index && index < 100)
        {
            // (0,12) gives tips 0 to 11, from six steps forward to four back; a failure narrows
            // this to 6 to 11.
            index = Random.Range(0, 12);
			if(isFail){
				index = Random.Range(6,12);
			}
        }
        return index;
    }

    private void showAddCoinMotion()
    {

        for (int i = 0; i < addCoinTotal; i++)
        {

            GameObject obj = (GameObject)GameObject.Instantiate(coinIcon.gameObject);
            obj.transform.parent = coinIcon.transform.parent;
            obj.transform.localPosition = coinIcon.transform.localPosition;
            obj.transform.localScale = coinIcon.transform.localScale;
            
            obj.name = i+"";


            // Each clone moves from local (38, 181) to the icon's position over one second. It
            // starts 0.2 s plus 0.1 s per index later, so the ten coins land between 1.2 s and 2.1
            // s. Its name carries the index back to oncompleteHandle.
            iTween.MoveFrom(obj, iTween.Hash("x",38,"y",181,"easetype",iTween.EaseType.linear,"islocal", true, "oncomplete", "oncompleteHandle", "oncompletetarget", gameObject, "time", 1, "delay", 0.2f + i * 0.1f, "oncompleteparams", obj));

        }

    }
    void oncompleteHandle(GameObject coinObj)
    {
        GM.Me().UC.addCoin(1);
        currentCoin.text = GM.Me().UC.score + "";
        int index = int.Parse(coinObj.name);
        // Only the last coin (index 9 of ten) may swap this panel for the win tips, passing
        // closeOtherView so the panel comes back afterwards.
        if (index == (addCoinTotal - 1))
        {
			if(GameManager.instance.currentPlayer.isShowWin){
				show(false);
	            MySington<WinTipsPanel>.Instance.show(closeOtherView);
			}

        }
        if (coinObj != null)
            GameObject.Destroy(coinObj);
        

    }

    private void closeOtherView()
    {
        GM.Me().UC.b_Pause = true;
        show(true);
    }

    public void NextPlayer()
    {
        // Next-level mode clears its flag and returns before Prepare loads. Otherwise a success
        // hides the panel and advances the player, and both success and failure load the Prepare
        // scene.
        if (isShowNextLevel)
        {
            isShowNextLevel = false;
            GameManager.instance.NextLevel();
			return ;

        }   
        else
        {
            if (arFail.Equals(false))
            {
                show(false);
                GM.Me().UC.NextPlayer();          

            }        
        }
        Application.LoadLevel("Prepare");
    }
    public void show(bool isShow = false)
    {
        // Acts on the panel held by PlayerEndManager rather than directly on this component; with
        // no argument it hides the panel.
        PlayerEndManager.Instance.instance.gameObject.SetActive(isShow);
    }

}
