/*
 * Reads the four saved values from PlayerPrefs into PrefGameInfo's static properties, using the
 * keys PrefSaveInfo writes.
 */
using UnityEngine;

public class PrefLoadInfo {

	public static void LoadAllInformation(){
		
		
		// Keys never saved read as PlayerPrefs defaults: 0 for ints, an empty string for strings.
		PrefGameInfo.NumCurrentBlz = PlayerPrefs.GetInt("NUMCURRENTBLZ");
		PrefGameInfo.HighScore = PlayerPrefs.GetInt("HIGHSCORE");
		PrefGameInfo.HighScoreName = PlayerPrefs.GetString("HIGHSCORENAME");
		
		
		PrefGameInfo.Aships = PlayerPrefs.GetString("ASHIPS");
		
		
		Debug.Log ("Load info : " + PrefGameInfo.NumCurrentBlz);
		Debug.Log ("Load info : " + PrefGameInfo.HighScore);
		Debug.Log ("Load info : " + PrefGameInfo.HighScoreName);
		
		Debug.Log ("Load info : " + PrefGameInfo.Aships);		
	}
	

}
