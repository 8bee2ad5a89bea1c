/*
 * On first access the tips prefab is loaded under the UI root; Show stores the text, an optional
 * callback and the button's click handler, and a click hides the panel before running the
 * callback.
 */
using UnityEngine;

public enum tipsType
{
	window,
	againView
}

/// <summary>
/// 提示框，第一次使用时从资源加载
/// </summary>
public class TipsPanel : MonoBehaviour
{
	public delegate void CallBack();

	private static TipsPanel _instance;

	public static TipsPanel instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = ResourcesManager.instance.Load("TipsPanel", GM.Me().UC.ui_Root.transform);
				_instance = obj.GetComponent<TipsPanel>();
			}
			return _instance;
		}
	}

	public UILabel message;
	public GameObject button;
	private CallBack callBack;

	public void ShowMessage(string text, tipsType type)
	{
		Show(text, null, type);
	}

	public void Show(string text, CallBack back, tipsType type)
	{
		callBack = back;
		message.text = text;
		gameObject.SetActive(true);
		// Assigning onClick replaces any earlier handler, so repeated Show calls do not stack
		// clicks.
		UIEventListener.Get(button).onClick = clickHandle;
	}

	void clickHandle(GameObject obj)
	{
		gameObject.SetActive(false);
		if (callBack != null)
			callBack();
	}
}
