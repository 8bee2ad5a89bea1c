/*
 * Loads the "EndLinePanelTip" panel once and wires its continue button. Each show pauses play and
 * displays the current player's score. Continue runs the callback and then hides the panel.
 */
using UnityEngine;

public class ScanEndLinePanel : MySington<ScanEndLinePanel>
{
	GameObject winObj;
	GameObject continueBtn;
	UILabel coinLabel;
	
	
	public WinTipsPanel.continueCallBack continueCallBack;
    public void show(){
		if(winObj==null){
			winObj = ResourcesManager.instance.Load("EndLinePanelTip",GM.Me().UC.ui_Root.transform);
			init();
		}
		refresh();
		
	}
	
	private void init(){
		continueBtn = winObj.transform.Find("continueBtn").gameObject;
		coinLabel = winObj.transform.Find("currentCoin").GetComponent<UILabel>();
		UIEventListener.Get(continueBtn).onClick = clickHandle;
	}
	
	private void refresh(){

		GM.Me().UC.b_Pause = true;
		winObj.gameObject.SetActive(true);
		coinLabel.text = "[ffff00]"+GameManager.instance.currentPlayer.currScore+"[-]";
		
	}
	
	void  clickHandle(GameObject obj){
		// Only the continue button reacts, and the callback is optional.
		if(obj == continueBtn){
			if(continueCallBack!=null)
				continueCallBack();
			winObj.gameObject.SetActive(false);
		}
	}
}
