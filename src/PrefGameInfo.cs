/*
 * Keeps saved game values in static properties that survive scene loads, and keeps the object
 * alive across loads. Every setter writes all values back through PrefSaveInfo, and LoadPlayerInfo
 * refills them from PlayerPrefs.
 */
using UnityEngine;


public class PrefGameInfo : MonoBehaviour {

	public static int NumCurrentBlz { get; set; }
	public static int HighScore { get; set; }
	public static string HighScoreName { get; set; }
	
	public static string Aships { get; set;}
	
	void Awake()	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	/// <summary>
	/// Adds to the current count, so a negative num subtracts; the total is saved at once.
	/// </summary>
	public void AddBolz(int num){
		NumCurrentBlz += num;
		
		PrefSaveInfo.SaveAllInformation();
		
		Debug.Log ("NumCurrentBlz Saved : " + NumCurrentBlz);
	}
	
	
	//called : when the game is starting.
	public void LoadPlayerInfo(){
		// Call this before reading the getters; until then the properties hold their defaults, 0
		// or null.
		PrefLoadInfo.LoadAllInformation();
		
		Debug.Log ("NumCurrentBlz Saved : " + NumCurrentBlz);
	}
	
	
	public int GetCurrentBolz(){
		return NumCurrentBlz;
	}
	
	public void SetCurrentBolz(int num){
		
		NumCurrentBlz = num;
		
		PrefSaveInfo.SaveAllInformation();
		
	}
	
	
	
	public int GetCurrentHighScore(){
		return HighScore;
	}

	
	public void SetCurrentHighScore(int num){
		HighScore = num;
		
		PrefSaveInfo.SaveAllInformation();
	}
	
	public string GetCurrentHighScoreName(){
		return HighScoreName;
	}

	
	public void SetCurrentHighScoreName(string name){
		HighScoreName = name;
		
		PrefSaveInfo.SaveAllInformation();
	}
	
	//used in the other scneen(Scene_Multi)
	public void SetCurrentAships(string ids){
		
		Aships = ids;
		
		PrefSaveInfo.SaveAllInformation();
		
	}
	
	public string GetCurrentAships(){
		return Aships;
		
	}
	

	
}
