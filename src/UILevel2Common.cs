/*
 * SetUpFly counts calls up to a cap of 12, shows the count as bar fill (6 calls give 0.5) and sets
 * flyReady once full; ResetFly clears all three.
 */
using UnityEngine;

/// <summary>
/// 水下关卡界面：冲刺能量条和扫描按钮
/// </summary>
public sealed class UILevel2Common : Singleton<UILevel2Common>
{
	public UISprite flyBar;
	public GameObject scanBtn;
	public bool flyReady = false;
	private int fly = 0;

	public void SetUpFly()
	{
		if (fly < 12)
		{
			fly++;
		}
		flyBar.fillAmount = fly / 12f;
		flyReady = fly >= 12;
	}

	public void ResetFly()
	{
		fly = 0;
		flyBar.fillAmount = 0;
		flyReady = false;
	}

	public void ScanOn2()
	{
		scanBtn.SetActive(true);
	}
}
