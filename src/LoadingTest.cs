using UnityEngine;
using System.Collections;

/// <summary>
/// Loads NextLevelName asynchronously and shows the progress on an NGUI bar.
/// </summary>
public sealed class LoadingTest : Singleton<LoadingTest> {
	public UITexture bar;//进度条控件
	private bool isprocess = false;//加载否标志为

	public static string NextLevelName;//下一个场景的名字
	private AsyncOperation async;//记录加载场景的状态

	// Use this for initialization
	void Start () {
		StartCoroutine ("LoadingScens");//开始异步加载场景
  	}

	IEnumerator LoadingScens()
	{
		isprocess = true;//加载标志为

		// NextLevelName must be set before this scene starts, or the load has no target.
		async =  Application.LoadLevelAsync (NextLevelName);//异步加载场景
		yield return async;//异步加载
	}


	// Update is called once per frame
	void Update () {
		//更新进度条
		if (isprocess) {
			// Progress usually stops near 0.9 while activation is still running, so the bar may
			// never show full.
			SetLoadingPercentageScene(async.progress);//加载百分比 0-1
		}
	}

	/// <summary>
	/// Sets the loading percentage.
	/// </summary>
	/// <param name="displayProgress">Progress from 0 to 1.</param>
	public void SetLoadingPercentageScene(float displayProgress)
	{
		//当前的加载进度百分比
		bar.fillAmount = displayProgress;
	}

	/// <summary>
	/// 场景销毁的时候调用
	/// </summary>
	void OnDestroy()
	{
		isprocess = false;
	}

}
