/*
 * Scene singleton reached through Instance; each method toggles one panel by index or the bar and
 * mark, or sets the bar's fill.
 */
using UnityEngine;

/// <summary>
/// 新手教学面板 0..4 和能量条
/// </summary>
public sealed class TutorialCube : Singleton<TutorialCube>
{
	public GameObject[] panels;
	public GameObject barPanel;
	public UISprite bar;
	public GameObject rightMark;

	public void TutorialPanelBegin(int i)
	{
		panels[i].SetActive(true);
	}

	public void TutorialPanelEnd(int i)
	{
		panels[i].SetActive(false);
	}

	public void TutorialPanelBarBengin()
	{
		barPanel.SetActive(true);
	}

	public void TutorialCubeBarUp(int power)
	{
		// Fill is power over 12: 3 gives 0.25 and 12 fills the bar; the 12f keeps the division in
		// floats.
		bar.fillAmount = power / 12f;
	}

	public void TutorialCubeBarDown()
	{
		bar.fillAmount = 0;
	}

	public void TutorialPanelRight()
	{
		rightMark.SetActive(true);
	}
}
