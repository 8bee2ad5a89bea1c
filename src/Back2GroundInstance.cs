using UnityEngine;

public class Back2GroundInstance : MonoBehaviour {

	private float newPosition;
	private BackGroundInstancControl bic;

	// Use this for initialization
	void Start () {
		bic = FindObjectOfType(typeof(BackGroundInstancControl)) as BackGroundInstancControl;

	}
	
	// Update is called once per frame
	void Update () {
		// Once this tile scrolls past x = -9 it asks the back layer controller for a replacement
		// 48.6 units further right, then removes itself.
		if(transform.position.x <= -9f)
		{
			newPosition = transform.position.x + 48.6f;
			bic.InstanceBackGround(newPosition);
			Destroy(gameObject);
		}
	}
}
