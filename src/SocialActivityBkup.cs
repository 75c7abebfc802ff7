/*
 * Signs the local player in to the platform's social service and, once that succeeds, loads
 * achievements and reports one as complete. The leaderboard object made in Start is reused by
 * LoadScore and TestScoreReport to fetch and log scores. All platform calls are asynchronous and
 * answer through callbacks, so the log lines appear in the order the service replies.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SocialActivityBkup : MonoBehaviour {

  public bool isAutenticated = false;
  public bool showSocialWindow = false;
  public bool loadScores = false;
  public bool showLeaderboard = false;

  public ILeaderboard leaderboard;

  // Use this for initialization
  void Start() {
    // Authentication runs asynchronously and ProcessAuthentication is called later with the
    // outcome, so the leaderboard below is set up before sign-in finishes.
    Social.localUser.Authenticate(ProcessAuthentication);
    Debug.Log(Social.localUser);

    leaderboard = Social.CreateLeaderboard();
    leaderboard.id = ("com.elririo.CrystalWars.leaderboard");
    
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

    // This runs whether or not any achievements loaded; progress is a percentage, so 100.0 marks
    // the achievement as fully earned.
    Social.ReportProgress("Achievement01", 100.0, (bool result) => {
      if (result) {
        Debug.Log("Successfully reported achievement progress");
      } else {
        Debug.Log("Failed to report achievement");
      }
    });
  }

  public void LoadScore() {
    leaderboard.id = ("com.elririo.CrystalWars.leaderboard");

    // The callback's success flag is not checked; the loaded entries are read from
    // leaderboard.scores.
    leaderboard.LoadScores(result => {
      Debug.Log("Received " + leaderboard.scores.Length + " scores");
      foreach (IScore score in leaderboard.scores)
        Debug.Log(score);
    });
  }

  public void LoadLeaderboardUI() {
    Social.ShowLeaderboardUI();
  }

  public void TestScoreReport() {
    ReportScore(123321L, "com.elririo.CrystalWars.leaderboard");
    
    leaderboard.id = ("com.elririo.CrystalWars.leaderboard");

    leaderboard.LoadScores(result => {
      Debug.Log("Received " + leaderboard.scores.Length + " scores");
      foreach (IScore score in leaderboard.scores)
        Debug.Log(score);
    });
  }

  private void ReportScore(long score, string leaderboardID) {
    Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
    Social.ReportScore(score, leaderboardID, success => {
      Debug.Log(success ? "Reported score successfully" : "Failed to report score");
    });
  }
}
