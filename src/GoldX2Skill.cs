/*
 * Raises goldx2_begin for about six seconds, checked in half-second steps, then clears it and
 * destroys its own object. UICalling's stop_IEnumerator ends the wait early.
 */
using UnityEngine;
using System.Collections;

public class GoldX2Skill : MonoBehaviour 
{
	public bool goldx2_begin;
	
	public void GoldX2SkillControl()
	{
		goldx2_begin = true;
		StartCoroutine("Goldx2_End");
	}
	
	IEnumerator Goldx2_End()
	{
		float time = 0;
		
		while(time < 6)
		{
			if(GM.Me().UC.stop_IEnumerator)
				break;
			
			yield return new WaitForSeconds(0.5f);
			time += 0.5f;
		}
		
		goldx2_begin = false;
		
		Destroy(this.gameObject);
		
	}
}
