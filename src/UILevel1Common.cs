/*
 * The bar's fill is power over 12, so 9 gives 0.75; Instance comes from the singleton base.
 */
using UnityEngine;

/// <summary>
/// 陆地关卡界面：能量条和扫描按钮
/// </summary>
public sealed class UILevel1Common : Singleton<UILevel1Common>
{
	public UISprite bar;
	public GameObject scanBtn;

	public void Level1BarUp(int power)
	{
		bar.fillAmount = power / 12f;
	}

	public void Level1BarDown()
	{
		bar.fillAmount = 0;
	}

	public void ScanOn()
	{
		scanBtn.SetActive(true);
	}
}
