/*
 * Forwards the red and blue play-time buttons to GM.Me().ST.
 */
using UnityEngine;

public class ARUIScript : MonoBehaviour {

	public void RedPlayTime(){
		GM.Me ().ST.RedPlayTimes ();
	}

	public void BluePlayTime(){
		GM.Me ().ST.BluePlayTimes ();
	}

}
