/*
 * Connects the game to the platform leaderboard through Unity's Social API, keeping the highest
 * loaded score and pushing names and scores into the GameController on the same object. Start
 * creates the shared leaderboard, and every other method reads it, so Start must run first. Score
 * loading, reporting and user lookups are asynchronous, and their callbacks update state later.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialActivity : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it, and each Start replaces it with a new leaderboard.
    /// </summary>
    private static ILeaderboard leaderboard;
    public string leaderboardID = "com.elririo.CrystalWars.leaderboard";

    /// <summary>
    /// Starts at 0 and only rises, so scores of zero or below never replace it.
    /// </summary>
    public long highestScore;

    private string userNamePublic;

    private GameController gameController;
    // Use this for initialization
    void Start()
    {
        highestScore = 0;
        gameController = this.gameObject.GetComponent<GameController>();
        leaderboard = Social.CreateLeaderboard();
        leaderboard.id = leaderboardID;

        leaderboard.LoadScores(result =>
        {
            Debug.Log("+++++++/ Received " + leaderboard.scores.Length + " scores");                  
            foreach (IScore score in leaderboard.scores)
            {                
                // A new maximum updates the UI each time. For values 5, 9, 7 the UI is set at 5
                // and then at 9, so it ends on the top score and its userID.
                if (score.value > highestScore)
                {                  
                    highestScore = score.value;
                    Debug.Log("++++ high score " + highestScore);
                    gameController = this.gameObject.GetComponent<GameController>();
                    gameController.SetUserName(score.userID.ToString());
                    gameController.uiHighScoreText.text = "★ " + score.value.ToString();                    
                }
                Debug.Log(score);
            }
        });        
    }

    #region getscorelist+ report score
    public void LoadScore()
    {
        // Only logs a text listing, one tab-indented line per score, and changes no state.
        leaderboard.LoadScores(result => {
            Debug.Log("+++++++ Got " + leaderboard.scores.Length + " scores");
            string toshow = "Leaderboard:\n";
            foreach (IScore score in leaderboard.scores){
                Debug.Log("SCORE TO STRING : " + score.formattedValue.ToString());
                toshow += "\t"+score.userID+ " "+score.formattedValue+ " " +score.date + "\n";
            }
            Debug.Log(toshow);
        });
    }

    public void CmdScoreReport(int newScore)
    {   
        // Reports the score and then reloads, but only highestScore is raised here; the UI text
        // set in Start is left as it was.
        ReportScore(newScore, leaderboardID);        
        leaderboard.LoadScores(result =>
        {
            Debug.Log("+++++++/ Received " + leaderboard.scores.Length + " scores");           
            
            foreach (IScore score in leaderboard.scores)
            {         
                if (score.value > highestScore)
                {
                    highestScore = score.value;
                    Debug.Log("++++ high score " + highestScore);
                }
                Debug.Log(score);
            }
        });
    }
    /// <summary>
    /// Saves high score on the gamecenter/leaderboard 
    /// </summary>
    /// <param name="score"></param>
    /// <param name="leaderboardID"></param>
    void ReportScore(long score, string leaderboardID)
    {
        Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
        Social.ReportScore(score, leaderboardID, success =>
        {
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });        
    }
    #endregion

    public string[] ListAllIdAndScores()
    {
        int scoreLenght = 0;
        // Reads scores left by an earlier LoadScores call and does not fetch new ones.
        scoreLenght = leaderboard.scores.Length;
        if (scoreLenght == 0){
            return null;
        }

        string[] tempScoreList = new string[scoreLenght];
        string[] tempScoreArray = new string[scoreLenght];
        string[] tempIDArray = new string[scoreLenght];

        for (int i = 0; i < scoreLenght; i++)
        {
            string tempID = leaderboard.scores[i].userID;
            string tempScore = leaderboard.scores[i].formattedValue.ToString();
            tempScoreArray[i] = tempScore;//get all the scores
            tempIDArray[i] = tempID;//get all the IDs
        }
        // Profile loading is asynchronous, so the list below uses raw userIDs, not names.
        LoadLeaderboardUsers(tempIDArray);

        //just to make list for UI texts
        for (int j = 0; j < tempIDArray.Length; j++)
        {
            // Each entry is rank, userID and formatted score, for example "1 abc 120".
            tempScoreList[j] = leaderboard.scores[j].rank.ToString() + " " + tempIDArray[j] + " " + tempScoreArray[j];
        }
        Debug.Log("+++ SCORELISTARRAY");
        Debug.Log(tempScoreList);
        return tempScoreList;
    }

    private void LoadLeaderboardUsers(string[] userIDs)
    {
        Debug.Log("There was " + userIDs.Length + " user ids");
        Social.LoadUsers(userIDs, OnLeaderboardUsersLoaded);
    }

    private void OnLeaderboardUsersLoaded(IUserProfile[] profiles)
    {
        Debug.Log("There was " + profiles.Length + " profiles loaded");
        foreach (IUserProfile profile in profiles)
        {            
            Debug.Log("PROFILE NAME = " + profile.userName);
            // Within this loop, each profile overwrites the name, so both stores end with the last
            // profile's name.
            SetUserName(profile.userName.ToString());

            gameController.SetUserName(profile.userName);
        }
        Debug.Log("++ USERNAMEPUBLIC "+ userNamePublic);
    }

    private void SetUserName(string name)
    {
        userNamePublic = name;
    }
}
