using UnityEngine;

public class GameItemControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scenery items are removed once they have scrolled past x = -10.
		if(transform.position.x <= -10f)
		{
			Destroy(gameObject);
		}
	}
}
