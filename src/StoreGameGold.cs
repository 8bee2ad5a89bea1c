/*
 * Static PlayerPrefs helpers that store the coin score and a title rated from a score, and read
 * the title back with Hurry Up as the default.
 */
using UnityEngine;

public class StoreGameGold : MonoBehaviour {

	public static string _STATUS_COIN_COUNT (int score)//金币
	{
		if (!PlayerPrefs.HasKey ("_STATUS_COIN_COUNT")) 
		{
			PlayerPrefs.SetInt ("_STATUS_COIN_COUNT", 0);
		}

		// This overwrites any earlier value; a score of 250 is stored as 250 and returned as
		// "250".
		PlayerPrefs.SetInt ("_STATUS_COIN_COUNT", score);

		return score.ToString ();
	}

	public static void SET_DESIGNATION_NAME (int score)//获得头衔名字
	{
		if (!PlayerPrefs.HasKey ("SET_DESIGNATION_NAME")) 
		{
			PlayerPrefs.SetString ("SET_DESIGNATION_NAME", "Hurry Up");
		}

		// Bands: up to 200 Bad, 201–300 Nice, 301–400 Great, above 400 Perfect.
		if (score <= 200)
		{
			PlayerPrefs.SetString ("SET_DESIGNATION_NAME", "Bad");
		}
		else if (score <= 300)
		{
			PlayerPrefs.SetString ("SET_DESIGNATION_NAME", "Nice");
		}
		else if (score <= 400)
		{
			PlayerPrefs.SetString ("SET_DESIGNATION_NAME", "Great");
		}
		else
		{
			PlayerPrefs.SetString ("SET_DESIGNATION_NAME", "Perfect");
		}
	}

	public static string GET_DESIGNATION_NAME ()//存储头衔名字
	{
		// Reading before any title has been set writes and returns the Hurry Up default.
		if (!PlayerPrefs.HasKey ("SET_DESIGNATION_NAME")) 
		{
			PlayerPrefs.SetString ("SET_DESIGNATION_NAME", "Hurry Up");
		}

		return PlayerPrefs.GetString ("SET_DESIGNATION_NAME");
	}
}
