using UnityEngine;

public class CoinControl : MonoBehaviour {

	private bool CanMove;
	private GameObject player;
	private Vector3 coinScreenPosition;
	private Vector3 targetPosition;
	private Vector3 screenToWorld;
	// Use this for initialization
	void Start () {
		coinScreenPosition = Camera.main.WorldToScreenPoint (transform.position);
		// Screen point 50 px in from the top-left corner, where collected coins fly to.
		targetPosition = new Vector3 (50, Screen.height - 50, 0);
		screenToWorld = Camera.main.ScreenToWorldPoint (targetPosition);
		targetPosition.y = coinScreenPosition.y;
		player = GM.Me ().UC.player;
	}
	
	// Update is called once per frame
	void Update () {
		// Once the player has come within range, the coin keeps flying every frame. The score is
		// added once, on the frame the player first comes within 1.5 units.
		if(Distance_coin(player))
		{			
			transform.position = Vector3.Lerp (transform.position, screenToWorld, 10 * Time.deltaTime);
		}
		// Reaching local y 7 counts as arriving at the corner, so the coin is removed.
		if (transform.localPosition.y > 7f) 
		{
			Destroy(gameObject);		
			CanMove = false ;
		}
		if(transform.position.x < -10f)
		{
			Destroy(gameObject);
		}
	}

	private bool Distance_coin(GameObject player)
	{
		if(!CanMove && Vector3.Distance(player.transform.position, transform.position) < 1.5f)
		{
			CanMove = true;
			GM.Me ().UC.ScoreAdd ();
		}
		return CanMove;
	}
}
