/*
 * Signs the player in, then loads achievements and reports Achievement01 as complete. The
 * leaderboard id comes from an Inspector field, and the leaderboard is kept in a static field, so
 * every instance shares the one made by the latest Start. Start also requests scores straight
 * away, and LoadScore fetches them again to log each one as user id, formatted value and date.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class SocialActivityStart : MonoBehaviour {

  public string leaderboardID = "com.elririo.CrystalWars.leaderboard";
  static ILeaderboard leaderboard;
  
  // Use this for initialization
  void Start() {

    // Start does not wait for this call to finish, so the score request below can go out before
    // sign-in completes.
    Social.localUser.Authenticate(ProcessAuthentication);
    Debug.Log(Social.localUser);

    leaderboard = Social.CreateLeaderboard();
    leaderboard.id = (leaderboardID);

    leaderboard.LoadScores(result => {
      Debug.Log("+++++++ Received " + leaderboard.scores.Length + " scores");
      foreach (IScore score in leaderboard.scores)
        Debug.Log(score);
    });
  }

  private void ProcessAuthentication(bool success) {
    if (success) {
      Debug.Log("Authenticated, checking achievements");
      Social.LoadAchievements(ProcessLoadedAchievements);

    } else {
      Debug.Log("Failed to authenticate");
    }
  }

  void ProcessLoadedAchievements(IAchievement[] achievements) {
    if (achievements.Length == 0) {
      Debug.Log("Error: no achievements found");
    } else {
      Debug.Log("Got " + achievements.Length + " achievements");
    }

    Social.ReportProgress("Achievement01", 100.0, (bool result) => {
      if (result) {
        Debug.Log("Successfully reported achievement progress");
      } else {
        Debug.Log("Failed to report achievement");
      }
    });
  }

  public void LoadLeaderboardUI() {
    Social.ShowLeaderboardUI();
  }

 

  public void LoadScore() {
    leaderboard.LoadScores(result => {
      Debug.Log("+++++++ Got " + leaderboard.scores.Length + " scores");
      string toPrint = "Leaderboard:\n";
      foreach (IScore score in leaderboard.scores)
      {
        Debug.Log("SCORE TO STRING : "+score.formattedValue.ToString());
        // Entries are tab-indented, one per line, under a "Leaderboard:" heading.
        toPrint += "\t" + score.userID + " " + score.formattedValue + " " + score.date + "\n";
      }
      Debug.Log(toPrint);
    });
  }
}
