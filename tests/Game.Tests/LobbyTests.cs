/*
 * Exercises the lobby: saved data on opening, choosing ships with their locks and prices,
 * unlocking, starting a game, the store and purchase handling, resetting data, sign-in and the
 * device camera. Play's constructor deletes PlayerPrefs.txt and restarts at the lobby, so only
 * data written by Saved or by a test's own clicks exists. Host.Start re-reads that data as a
 * program restart would.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;

// Jobs 1 to 8: the lobby.
public class LobbyTests : Play
{
	[Fact]
	public void LobbyOpensWithSavedBolzAndHighScore()
	{
		// Saved restarts the program, so the lobby already shows 700.
		Saved(700, 900, "Bob");
		Assert.Contains("LobbyBolzText: 700", Screen());
		StartGame();
		Assert.Contains("HighScoreText: 900\nHighScoreNameText: Bob", Screen());
	}

	[Fact]
	public void ChoosingAShipShowsItAndLockedOnesShowUnlockAndPrice()
	{
		// Pressing start on locked ship 4 doesn't start a game: the button reads UNLOCK and the
		// price shows 2000, while ship 3 costs 3000.
		Do("click ShipButton4 UpdatePlayer");
		Do("click GameControllerLobby StartGame");
		string screen = Screen();
		Assert.Contains("Ship4\n", screen);
		Assert.DoesNotContain("Ship0\n", screen);
		Assert.Contains("StartButton: UNLOCK", screen);
		Assert.Contains("WarningItemPriceText: 2000", screen);
		Do("click ShipButton3 UpdatePlayer");
		Do("click GameControllerLobby StartGame");
		Assert.Contains("WarningItemPriceText: 3000", Screen());
		Do("click ShipButton1 UpdatePlayer");
		// Ship 1 shows START at once, so it is unlocked from the beginning.
		Assert.Contains("StartButton: START", Screen());
	}

	[Fact]
	public void UnlockIsRefusedWithoutTheBolzAndSpendsThemWhenThereAreEnough()
	{
		Saved(2500);
		Do("click ShipButton3 UpdatePlayer");
		Do("click GameControllerLobby StartGame");
		Assert.Contains("StartButton: UNLOCK", Screen());
		// 2500 is short of ship 3's 3000, so nothing is spent and both amounts show.
		Assert.Contains("WarningMyBolzText: 2500\nWarningItemPriceText: 3000", Screen());
		Do("click ShipButton4 UpdatePlayer");
		Do("click GameControllerLobby StartGame");
		Assert.Contains("StartButton: START", Screen());
		Assert.False(Find("ShipButton4").GetComponent<GUIPlayerSelectButton>().IsLockedItem);
		// Ship 4 at 2000 unlocks, and after a restart 500 Bolz remain.
		Host.Start();
		Assert.Contains("LobbyBolzText: 500", Screen());
	}

	[Fact]
	public void StartGameLoadsTheGameAfterTheNormalAd()
	{
		// The ad line is captured from the console, and after one more wait the game scene's
		// LevelText shows and the lobby flag is off.
		Assert.Contains("Ad played", Shown("click GameControllerLobby StartGame"));
		Assert.Equal(1f, Time.timeScale);
		Do("wait 0.1");
		Assert.Contains("LevelText: ", Screen());
		Assert.False(Live<GameControllerLobby>().GetIsLobby());
	}

	[Fact]
	public void StoreGivesBolzForAnAdAndNothingForAnUnpaidPurchase()
	{
		Do("click GameControllerLobby OpenStoreUI");
		Do("click StoreButtonController BuyBolz100");
		Do("click StoreButtonController BuyBolz1000");
		Do("type StoreBolzText -");
		Do("wait 0.1");
		// Only the ad-paid 100 button credits anything, 500 Bolz, and the unpaid 1000 purchase
		// adds nothing.
		Assert.Contains("CanvasStore\nStoreBolzText: 500", Screen());
		Assert.Contains("LobbyBolzText: 500", Screen());
		Do("click GameControllerLobby CloseStoreUI");
		Assert.DoesNotContain("CanvasStore", Screen());
	}

	[Fact]
	public void StorePurchaseIsCreditedOnlyWhenTheStoreConfirmsIt()
	{
		IAPManager store = Live<IAPManager>();
		// Calling ProcessPurchase directly with the 1000 product is what credits the 1000 Bolz.
		store.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(store.productIdBolz1000, ProductType.Consumable))));
		Assert.Contains("LobbyBolzText: 1000", Screen());
	}

	[Fact]
	public void ResetClearsTheSavedData()
	{
		Saved(700, 900, "Bob");
		// InitializeData clears the saved data, so after a restart the Bolz, high score and name
		// are all empty.
		Do("click GameControllerLobby InitializeData");
		Host.Start();
		Assert.Contains("LobbyBolzText: 0", Screen());
		StartGame();
		Assert.Contains("HighScoreText: 0\nHighScoreNameText: \n", Screen());
	}

	[Fact]
	public void SignInReportsTheAchievementAndTheLeaderboardShowsReportedScores()
	{
		Assert.True(Social.localUser.authenticated);
		IAchievement[] achievements = null;
		// The callback has run by the time LoadAchievements returns, and sign-in has already set
		// Achievement01 to 100 percent.
		Social.LoadAchievements(a => achievements = a);
		Assert.Equal(100.0, achievements.Single(a => a.id == "Achievement01").percentCompleted);
		Do("click SocialActivityBkup TestScoreReport");
		Assert.Contains("1. Player 123321", Shown("click SocialActivityStart LoadLeaderboardUI"));
	}

	[Fact]
	public void DeviceCameraPlaysOnTheBackground()
	{
		// The background camera is already playing when the lobby opens.
		Assert.True(((WebCamTexture)Find("CameraBackground").GetComponent<Renderer>().material.mainTexture).isPlaying);
		Do("click CamController StartCamera");
		var panelCamera = (WebCamTexture)Find("CameraPanel").GetComponent<Renderer>().material.mainTexture;
		Assert.True(panelCamera.isPlaying);
		// Stopping removes the camera panel and stops the texture that the test kept.
		Do("click CamController StopCamera");
		Assert.DoesNotContain("CameraPanel", Screen());
		Assert.False(panelCamera.isPlaying);
	}
}
