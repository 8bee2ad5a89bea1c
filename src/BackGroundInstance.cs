using UnityEngine;

public class BackGroundInstance : MonoBehaviour {

	private float newPosition;
	private MiddleBackGroundInstanceControl bic;

	// Use this for initialization
	void Start () {
		bic = FindObjectOfType(typeof(MiddleBackGroundInstanceControl)) as MiddleBackGroundInstanceControl;
	}
	
	// Update is called once per frame
	void Update () {
		// Same recycling rule as the far background: past x = -9 the next middle tile goes 48.6
		// units further right, then this one is removed.
		if(transform.position.x <= -9f)
		{
			newPosition = transform.position.x + 48.6f;
			bic.InstanceMiddleBackGround(newPosition);
			Destroy(gameObject);
		}
	}
}
