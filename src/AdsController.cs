/*
 * Plays Unity Ads video ads and reacts to how each one ends. Start initializes the ad service in
 * test mode, but only when the platform supports ads. Each Show method builds ShowOptions with a
 * result callback and shows nothing if no ad is ready, so in that case no callback runs. Only the
 * path through ShowAdBolz pays out, by calling the StoreButtonController on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour
{
	Button m_Button;
	string txtMsgToString;
	string gameId = "YOUR_GAME_ID";
	public string placementId = "rewardedVideo";

	// Use this for initialization
	void Start () {
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId, true);
			Debug.Log ("Ads initialized");
		}
	}
	/// <summary>
	/// When the view finishes, HandleShowResultBolz grants 500 through buyBolzCmd; a skipped or
	/// failed view gives nothing.
	/// </summary>
	public void ShowAdBolz() {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResultBolz;

		if (Advertisement.IsReady (placementId)) {
			Advertisement.Show (placementId, options);
		}
	}
	public void ShowAd() {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;

		if (Advertisement.IsReady (placementId)) {
			Advertisement.Show (placementId, options);
		}
	}
	public void ShowAdNormal() {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;

		if (Advertisement.IsReady ()) {
			// Pauses the game while the ad plays; HandleShowResult sets timeScale back to 1
			// whatever the outcome.
			Time.timeScale = 0;
			Advertisement.Show (options);
		}
	}
	void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Video completed - Offer a reward to the player");
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");

			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show");
			break;
		}
		Time.timeScale = 1;
	}

	void HandleShowResultBolz(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Video completed - Offer a reward to the player");
			StoreButtonController stc = gameObject.GetComponent<StoreButtonController>();
			stc.buyBolzCmd (500);
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");

			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show");
			break;
		}
	}
}
