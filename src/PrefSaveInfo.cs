/*
 * Writes all four PrefGameInfo values to PlayerPrefs under the keys PrefLoadInfo reads back.
 */
using UnityEngine;

public class PrefSaveInfo {

	public static void SaveAllInformation(){

		
		PlayerPrefs.SetInt("NUMCURRENTBLZ", PrefGameInfo.NumCurrentBlz);
		PlayerPrefs.SetInt("HIGHSCORE", PrefGameInfo.HighScore);
		PlayerPrefs.SetString("HIGHSCORENAME", PrefGameInfo.HighScoreName);
		

		PlayerPrefs.SetString("ASHIPS", PrefGameInfo.Aships);
		
	}
	

}
