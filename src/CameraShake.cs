using UnityEngine;

/// <summary>
/// 开启时每帧随机抖动，关闭时复位
/// </summary>
public class CameraShake : MonoBehaviour
{
	public float amount = 0.1f;
	private Vector3 offset;

	void Update()
	{
		Vector3 next = new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
		transform.localPosition = transform.localPosition - offset + next;
		offset = next;
	}

	void OnDisable()
	{
		transform.localPosition = transform.localPosition - offset;
		offset = Vector3.zero;
	}
}
