/*
 * Drives the power scan. Two tips appear two seconds after Start, and SetPowerTimes swaps them for
 * the target and a countdown. The countdown reports an AR defeat when it reaches zero, while
 * PowerSuccess reports success instead. PausePowerTimes hides the countdown and stops it.
 */
using UnityEngine;
using System.Collections;

public sealed class PowerCommon : MonoBehaviour {
    public GameObject power1_1;
    public GameObject power1_2;
    public GameObject powertarget;
    public GameObject powercountdown;
    public AudioClip powerCountDownSound;

    /// <summary>
    /// Kept between runs, so pausing and restarting continues from the remaining seconds rather
    /// than from 30.
    /// </summary>
    private int countdown = 30;
    
	// Use this for initialization
	void Start () {
        Invoke("SetPowerTips", 2f);
	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// 设置玩家AR开始。开始动画powerscan+times
    /// </summary>
    public void SetPowerTips()
    {
        power1_1.SetActive(true);
        power1_2.SetActive(true);
    }
    public void ClosePowerTips()
    {
        power1_1.SetActive(false);
        power1_2.SetActive(false);
    }
    public void InitPowerTimes()
    {
        ClosePowerTips();

        powertarget.SetActive(true);
        powercountdown.SetActive(true);
        // The tweens stay off until the last seconds of the countdown turn them on.
        powercountdown.gameObject.GetComponent<TweenAlpha>().enabled = false;
        powercountdown.gameObject.GetComponent<TweenScale>().enabled = false;
    }

    /// <summary> 
    /// 读条时间 更新代数
    /// </summary>
    public void SetPowerTimes()
    {
        InitPowerTimes();
        // Started by name so that PausePowerTimes can stop it by the same name.
        StartCoroutine("PowerGetTimes");
    }


    public void PausePowerTimes()
    {
        powercountdown.SetActive(false);
        StopCoroutine("PowerGetTimes");
    }


    public void PowerFail(int _num)
    {
        GM.Me().UC.DieARDefeat();
    }
    public void PowerSuccess(int _num)
    {
        GM.Me().UC.DieARSuccess();
    }

    IEnumerator PowerGetTimes()
    {
        while (countdown > 0)
        {
            yield return new WaitForSeconds(1);
            countdown--;
            // Below 4, that is at 3, 2, 1 and 0, the label pulses. At 0 the tweens stop and the
            // defeat is reported, after which the label and tick sound still update once before
            // the loop ends.
            if (countdown<4)
            {
                powercountdown.gameObject.GetComponent<TweenAlpha>().enabled = true;
                powercountdown.gameObject.GetComponent<TweenScale>().enabled = true;
                powercountdown.gameObject.GetComponent<TweenScale>().PlayForward();
            }
            if (countdown == 0)
            {
                powercountdown.gameObject.GetComponent<TweenAlpha>().enabled = false;
                powercountdown.gameObject.GetComponent<TweenScale>().enabled = false;
                PowerFail(4);
            }
            powercountdown.gameObject.GetComponent<UILabel>().text = countdown.ToString(); 
            AudioSource.PlayClipAtPoint(powerCountDownSound, new Vector3(0, 0, 0));
        }
    }


    void OnDestroy()
    {
        // Also cancels a pending SetPowerTips call so it cannot run after destruction.
        StopAllCoroutines();
        CancelInvoke();
    }
}
