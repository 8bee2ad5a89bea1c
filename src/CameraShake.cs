/*
 * While enabled, moves the main camera by a new random x and y offset within ±amount each frame,
 * first taking off last frame's offset; disabling takes off the last one.
 */
using UnityEngine;

/// <summary>
/// 开启时每帧随机抖动主相机，关闭时把主相机放回原处
/// </summary>
public class CameraShake : MonoBehaviour
{
	public float amount = 0.1f;
	private Transform target;
	private Vector3 offset;

	void OnEnable()
	{
		target = Camera.main.transform;
	}

	void Update()
	{
		Vector3 next = new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
		target.localPosition = target.localPosition - offset + next;
		offset = next;
	}

	void OnDisable()
	{
		target.localPosition = target.localPosition - offset;
		offset = Vector3.zero;
	}
}
