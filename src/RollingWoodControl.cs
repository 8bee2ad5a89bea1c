/*
 * Rolls a log left at one unit per second and destroys it past x < -10. This happens only while
 * the player is alive and the game is not paused. Each active frame, three linecasts from the
 * log's centre to its check points test for the Ground layer. Gravity scale is 0 when any of them
 * hits and 20 when none does.
 */
using UnityEngine;

public class RollingWoodControl : MonoBehaviour {

	public GameObject woodCheck1;
	public GameObject woodCheck2;
	public GameObject woodCheck3;

	void Start () {
	
	}
	
	void Update () {
		// While the game is paused or the player is dead, the log neither moves nor updates its
		// gravity, so it keeps its last gravity scale.
		if (GM.Me ().UC.alive && !GM.Me ().UC.b_Pause) {
			ColliderControl();
			transform.Translate (Vector3.left * 1f * Time.deltaTime);
			if (transform.position.x < -10f) {
				Destroy (gameObject);
			}
		}

	}
	private bool WoodOnLand()
	{
		// 1 << layer builds a mask that holds only the Ground layer.
		bool land1 = Physics2D.Linecast (transform.position, woodCheck1.transform.position, 1 << LayerMask.NameToLayer ("Ground"));
		// The lines stay visible in the Scene view for one second.
		Debug.DrawLine (transform.position, woodCheck1.transform.position, Color.yellow, 1);
		bool land2 = Physics2D.Linecast (transform.position, woodCheck2.transform.position, 1 << LayerMask.NameToLayer ("Ground"));
		Debug.DrawLine (transform.position, woodCheck2.transform.position, Color.yellow, 1);
		bool land3 = Physics2D.Linecast (transform.position, woodCheck3.transform.position, 1 << LayerMask.NameToLayer ("Ground"));
		Debug.DrawLine (transform.position, woodCheck3.transform.position, Color.yellow, 1);

		return land1 || land2 || land3;
	}

	//木头的刚体碰撞
	private void ColliderControl()
	{
		if (WoodOnLand ()) 
		{
			GetComponent<Rigidbody2D>().gravityScale = 0;
		}
		else 
		{
			GetComponent<Rigidbody2D>().gravityScale = 20;	
		}
	}
}
