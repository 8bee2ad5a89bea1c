/*
 * Each show pauses play, shows the win panel with the current player's score in NGUI color markup
 * and stores the callback that runs after a click hides the panel.
 */
using UnityEngine;

/// <summary>
/// 过关提示，第一次显示时从资源加载
/// </summary>
public class WinTipsPanel : MySington<WinTipsPanel>
{
	public delegate void continueCallBack();

	GameObject winObj;
	GameObject continueBtn;
	UILabel coinLabel;
	continueCallBack callBack;

	public void show(continueCallBack back)
	{
		callBack = back;
		// winObj doubles as the first-use flag, so the child lookups and click wiring happen only
		// once.
		if (winObj == null)
		{
			winObj = ResourcesManager.instance.Load("WinTipsPanel", GM.Me().UC.ui_Root.transform);
			continueBtn = winObj.transform.Find("continueBtn").gameObject;
			coinLabel = winObj.transform.Find("currentCoin").GetComponent<UILabel>();
			UIEventListener.Get(continueBtn).onClick = clickHandle;
		}
		GM.Me().UC.b_Pause = true;
		winObj.SetActive(true);
		coinLabel.text = "[ffff00]" + GameManager.instance.currentPlayer.currScore + "[-]";
	}

	void clickHandle(GameObject obj)
	{
		winObj.SetActive(false);
		if (callBack != null)
			callBack();
	}
}
