/*
 * Drives the game scene through Play's helpers. Each test starts from the lobby, picks a ship and
 * starts a game with StartGame or Giant, then advances the engine with Do("wait ..."), Until or
 * ShootPlayer, and checks the Screen() text dump, live objects and component fields. Spawn finds
 * prefabs beside the game's first hazard, so a game must be running before any Spawn. Until counts
 * frames of Engine.FrameTime and stops as soon as its condition holds or its time runs out.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

// Jobs 9 to 21: the game.
public class GameTests : Play
{
	/// <summary>
	/// Saves 3000 Bolz and restarts, then picks ship 3 and presses start once; LobbyTests shows
	/// ship 3 costs 3000, so this press unlocks it and spends the Bolz, and StartGame(3) then
	/// enters the game with it.
	/// </summary>
	static GameController Giant()
	{
		Saved(3000);
		Do("click ShipButton3 UpdatePlayer");
		Do("click GameControllerLobby StartGame");
		return StartGame(3);
	}

	/// <summary>
	/// Returned as text, so tests compare it as a string or parse it where a number is needed.
	/// </summary>
	static string Score() { return Find("ScoreText").GetComponent<Text>().text; }

	[Fact]
	public void GameStartsWithTheChosenShipHealthBarBombsAndUi()
	{
		Giant();
		Do("wait 0.1");
		// Screen() lists entries as "Name: value" lines, so neighbours such as BolzText then
		// LifeText can be matched together across a newline.
		string screen = Screen();
		Assert.Contains("HealthSliderGiant: 130/130", screen);
		// With the Giant ship only its own health slider shows, and the plain slider line must be
		// absent.
		Assert.DoesNotContain("HealthSlider:", screen);
		Assert.Contains("ScoreText: 0", screen);
		Assert.Contains("ItemText: 3", screen);
		Assert.Contains("BolzText: 0\nLifeText: 2", screen);
		// Exactly one ship model is live, the chosen one.
		Assert.Equal(new[] { "ShipModel3" }, Engine.Live().Where(o => o.name.StartsWith("ShipModel")).Select(o => o.name));
	}

	[Fact]
	public void WavesBringOptionBoxesAMiniBossThenTheBossAndWaitForIt()
	{
		GameController game = StartGame();
		// Disabling the player keeps it from being hit while the waves run unattended.
		Find("Player").SetActive(false);
		Assert.True(Until(() => GameObject.FindGameObjectWithTag("OptionBox"), 2));
		Assert.True(Until(() => Count("MiniBoss(Clone)") == 1, 10));
		Assert.Equal(2, game.GetCurrentLevel());
		// The warning comes before the boss at level 3 and is gone once the boss has spawned.
		Assert.True(Until(() => Screen().Contains("BossWarning: WARNING"), 12));
		Assert.Equal(3, game.GetCurrentLevel());
		Assert.True(Until(() => Count("Boss(Clone)") == 1, 6));
		Assert.DoesNotContain("BossWarning", Screen());
		// The level stays at 4 while the boss lives; destroying the tagged boss lets the game
		// reach level 5 within 12 seconds.
		Do("wait 10");
		Assert.Equal(4, game.GetCurrentLevel());
		Object.Destroy(GameObject.FindGameObjectWithTag("EnemyBoss"));
		Assert.True(Until(() => game.GetCurrentLevel() == 5, 12));
	}

	[Fact]
	public void ShipFollowsTheTouchAndFiresItsBoltTypeAndLevel()
	{
		StartGame();
		// The test expects this touch to bring the ship to x 3, z 3 within a second, firing the
		// starting Bolt0.
		Do("touch 552 448");
		Do("wait 1");
		Vector3 at = Find("Player").transform.position;
		Assert.Equal(3f, at.x, 2);
		Assert.Equal(3f, at.z, 2);
		Assert.Contains(Engine.Live(), o => o.name == "Bolt0(Clone)");
		// The item spawned on the ship is picked up: the change effect plays, the weapon body
		// turns red and shots become Bolt3, and a second item raises them to Bolt4.
		Spawn("WeaponItem1", at);
		Do("wait 0.5");
		Assert.True(Find("WeaponChangeFx").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(Color.red, Live<PlayerController>().matWeaponBodyColor.color);
		Assert.Contains(Engine.Live(), o => o.name == "Bolt3(Clone)");
		Spawn("WeaponItem1", at);
		Do("wait 0.5");
		Assert.Contains(Engine.Live(), o => o.name == "Bolt4(Clone)");
	}

	[Fact]
	public void BossTakesHitsSwitchesWeaponsOnAndIsShotDown()
	{
		GameController game = StartGame();
		// With its collider off, the ship cannot be hit and the game cannot end while the boss
		// fires.
		Find("Player").GetComponent<Collider>().enabled = false;
		GameObject boss = Spawn("Boss", new Vector3(0f, 0f, 9f));
		Transform turret = boss.GetComponentInChildren<FireAtPlayer>().transform;
		Do("touch 552 448");
		Do("wait 1");
		// A dot product above 0.999 means the turret faces the player to within about 2.6 degrees.
		Assert.True(Vector3.Dot(turret.forward, (Find("Player").transform.position - turret.position).normalized) > 0.999f);
		Do("touch 360 320");
		var hit = boss.GetComponent<Done_DestroyByContact>();
		BossWeaponController weapons = boss.GetComponent<BossWeaponController>();
		// At damageState 12 the boss energy slider shows and reads 13, weapon 1 is on, weapon 2 is
		// still off and the first rotator spins at 150.
		Assert.True(Until(() => hit.damageState == 12, 10));
		Assert.True(game.sliderBossEnergy.gameObject.activeSelf);
		Assert.Equal(13f, game.sliderBossEnergy.value);
		Assert.True(weapons.weaponControllers[1].enable);
		Assert.False(weapons.weaponControllers[2].enable);
		Assert.Equal(150f, weapons.rotateObject[0].GetComponent<RotateObjects>().speed);
		Assert.True(Until(() => Count("EnemyShip(Clone)") > 0, 1));
		// Lower states show the second smoke and a redder material, then weapon 2 and the third
		// extra explosion switch on.
		Assert.True(Until(() => hit.damageState <= 7, 10));
		Assert.True(hit.damageSmokes[1].activeSelf);
		Assert.True(((Color32)hit.MatToDamage.color).r > 55);
		Assert.True(Until(() => weapons.weaponControllers[2].enable && hit.extraExplosions[2].activeSelf, 2));
		// !boss uses Unity's destroyed-object check; after the kill the score is at least 500, the
		// high score matches it and the material's red is back at 55.
		Assert.True(Until(() => !boss, 30));
		Assert.True(int.Parse(Score()) >= 500);
		Assert.Contains("HighScoreText: " + Score(), Screen());
		Assert.Equal(55, ((Color32)hit.MatToDamage.color).r);
	}

	[Fact]
	public void PlayerIsDamagedTurnsRedDiesAndContinuesRecovered()
	{
		Giant();
		// An enemy ship spawned on the player collides within a frame or two: it is gone and
		// health falls from 130 to 100.
		GameObject ship = Spawn("EnemyShip", Find("Player").transform.position);
		Do("wait 0.04");
		Assert.False(ship);
		Assert.Contains("HealthSliderGiant: 100/130", Screen());
		// Each enemy bolt costs 30: two take 100 to 40 with the bar still green, the next to 10
		// turns it red with smoke, and the next kills.
		ShootPlayer(2);
		Assert.Contains("HealthSliderGiant: 40/130", Screen());
		Assert.Equal(Color.green, Find("HealthBar").GetComponent<Image>().color);
		ShootPlayer(1);
		Assert.Equal(Color.red, Find("HealthBar").GetComponent<Image>().color);
		Assert.True(Find("DamageSmoke").activeSelf);
		ShootPlayer(1);
		Assert.False(GameObject.FindGameObjectWithTag("Player"));
		Assert.Contains("GameOverText: \n", Screen());
		Assert.Contains("ContinueButton", Screen());
		// Continuing spends a life (2 to 1), restores full health and leaves the collider off.
		Do("click GameController ContinueGame");
		Assert.Contains("HealthSliderGiant: 130/130", Screen());
		Assert.Contains("LifeText: 1", Screen());
		Assert.Equal(Color.green, Find("HealthBar").GetComponent<Image>().color);
		Assert.False(Find("Player").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void AfterGameOverTheGameContinuesFor1000BolzOrOpensTheStore()
	{
		// 1200 Bolz pays one 1000-Bolz continue and leaves 200; the second game over cannot pay,
		// so continuing opens the store with time stopped.
		Saved(1200, 99999);
		StartGame();
		ShootPlayer(4);
		Assert.Contains("GameOverText: Game Over", Screen());
		Assert.Contains("Continue1000BolzButton", Screen());
		Do("click GameController ContinueGame");
		Assert.Contains("GameOverText: \n", Screen());
		Assert.Contains("BolzText: 200", Screen());
		Do("wait 3.5");
		ShootPlayer(4);
		Do("click GameController ContinueGame");
		Assert.Contains("GameOverText: Game Over", Screen());
		Assert.Contains("CanvasStore", Screen());
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void NewHighScoreSavesTheNameGives500BolzAnAwardAndReportsIt()
	{
		GameController game = StartGame();
		// Scoring something first lets this game beat the saved high score of 0.
		Assert.True(Until(() => Score() != "0", 10));
		Transform player = Find("Player").transform;
		ShootPlayer(4);
		// Dying with a new high score opens the score panel with an empty name input.
		Assert.Contains("PanelScores\nNameInput: \nNewHighScore: " + Score(), Screen());
		Do("type NameInput Ace");
		Do("click GameController SaveAndCloseScoresUI");
		Assert.DoesNotContain("PanelScores", Screen());
		Assert.Contains("BolzText: 500", Screen());
		// The 500-Bolz reward also drops a BolzItem where the ship was.
		Assert.Contains(Engine.Live(), o => o.name == "BolzItem(Clone)" && Vector3.Distance(o.transform.position, player.position) < 0.5f);
		ILeaderboard board = Social.CreateLeaderboard();
		board.id = game.GetComponent<SocialActivity>().leaderboardID;
		// The callback is empty and the scores are read right after the call, so they must be
		// loaded when LoadScores returns.
		board.LoadScores(loaded => { });
		Assert.Equal(Score(), board.scores[0].formattedValue);
		string score = Score();
		// Restarting the program shows the saved score and name "Ace" in the next game.
		Host.Start();
		StartGame();
		Assert.Contains("HighScoreText: " + score + "\nHighScoreNameText: Ace", Screen());
	}

	[Fact]
	public void BombItemsFillTheTailUpToFiveAndABombClearsEnemiesAndShots()
	{
		StartGame();
		Do("wait 0.1");
		Assert.Contains("ItemText: 3", Screen());
		// Three bomb items take the tail from 3 to 5, not 6, so five is the cap.
		for (int i = 0; i < 3; i++) Spawn("BombItem", Vector3.zero);
		Do("wait 0.1");
		Assert.Contains("ItemText: 5", Screen());
		GameObject enemy = Spawn("Asteroid", new Vector3(-4f, 0f, 12f));
		GameObject shot = Spawn("EnemyBolt", new Vector3(4f, 0f, 12f));
		// A bomb takes one from the tail, plays BombFx, and within 0.2 seconds the asteroid and
		// the enemy bolt are gone.
		Do("click GameController ItemExecute");
		Assert.Contains("ItemText: 4", Screen());
		Assert.Equal(4, Live<PlayerController>().GetSizeTailItems());
		Assert.True(Find("BombFx").GetComponent<ParticleSystem>().isPlaying);
		Do("wait 0.2");
		Assert.False(enemy);
		Assert.False(shot);
	}

	[Fact]
	public void BolzPickupTakenByTheShipAddsBolz()
	{
		StartGame();
		// The debug pickup adds 10 Bolz once the ship takes it.
		Do("click GameController CmdDebugging");
		Do("wait 0.1");
		Assert.Contains("BolzText: 10", Screen());
	}

	[Fact]
	public void PauseStopsTimeAndTheShopAndAdPauseThenResume()
	{
		GameController game = StartGame();
		Do("click GameController PauseGameBtnCommand");
		// With the game paused, a second of frames leaves Time.time unchanged.
		float paused = Time.time;
		Do("wait 1");
		Assert.Equal(paused, Time.time);
		Assert.Equal("txt_pause", game.GetComponent<SpriteRenderer>().sprite.name);
		Do("click GameController PauseGameBtnCommand");
		Assert.Equal(1f, Time.timeScale);
		Do("click GameController OpenBolzShop");
		Assert.Equal(0f, Time.timeScale);
		// BuyBolz100 credits 500 Bolz, and the store stays open with time stopped until
		// CloseBolzShop.
		Do("click StoreButtonController BuyBolz100");
		Assert.Contains("CanvasStore", Screen());
		Assert.Contains("BolzText: 500", Screen());
		Do("click GameController CloseBolzShop");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("CanvasStore", Screen());
		// Shown captures the console line of the ad, and time runs at full speed after it.
		Assert.Contains("Ad played", Shown("click GameController ShowAd"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartBeginsANewGameAndTheLobbyStartsTheNextOne()
	{
		GameController game = StartGame();
		Assert.True(Until(() => Score() != "0", 10));
		Do("click GameController RestartGame");
		Do("wait 0.1");
		// RestartGame destroys the old GameController, and the new game starts at score 0.
		Assert.False(game);
		Assert.Contains("ScoreText: 0", Screen());
		Do("click GameController MoveToLobby");
		Do("wait 0.1");
		Assert.Contains("StartButton: START", Screen());
		// Back in the lobby, ship 2 can be chosen and started without an unlock.
		StartGame(2);
		Assert.True(Find("ShipModel2").activeSelf);
	}

	[Fact]
	public void LeaderboardListsReportedScoresBestFirstWithTheUserName()
	{
		GameController game = StartGame();
		Do("click SocialActivity CmdScoreReport 300");
		Do("click SocialActivity CmdScoreReport 700");
		// Reported scores list best first as "rank user score" lines, while the controller's own
		// username reads "Player".
		Assert.Equal("1 local-player 700\n2 local-player 300\n", Do("click SocialActivity ListAllIdAndScores"));
		Assert.Equal("Player", game.username);
	}

	[Fact]
	public void SceneryScrollsAndThingsMoveTurnHomeInAndGo()
	{
		GameController game = StartGame();
		float backgroundZ = Find("Background").transform.position.z;
		// Showing the warning by hand lets its alpha be sampled twice to see it blink.
		game.bossWarningText.SetActive(true);
		GameObject rock = Spawn("Asteroid", new Vector3(-4f, 0f, 12f));
		Quaternion turn = rock.transform.rotation;
		GameObject dodger = Spawn("EnemyDodger", new Vector3(4f, 0f, 12f));
		Spawn("HomingShot", new Vector3(2f, 0f, 3f));
		GameObject blast = Spawn("Explosion", new Vector3(-4f, 0f, -4f));
		// The explosion and this bolt are both gone within 2 seconds.
		GameObject bolt = Spawn("Bolt0", new Vector3(-7f, 0f, 19f));
		Do("wait 0.5");
		float blink = game.bossWarningText.GetComponent<Text>().color.a;
		Do("wait 1.5");
		Assert.NotEqual(backgroundZ, Find("Background").transform.position.z);
		Assert.NotEqual(0f, Find("Stars").GetComponent<Renderer>().material.mainTextureOffset.y);
		Assert.NotEqual(blink, game.bossWarningText.GetComponent<Text>().color.a);
		Assert.NotEqual(turn, rock.transform.rotation);
		Assert.True(dodger.transform.position.x < 4f);
		// By the end the player's health reads 70/100 with the homing shot in play.
		Assert.Contains("HealthSlider: 70/100", Screen());
		Assert.False(blast);
		Assert.False(bolt);
		// Music, GameUserInfo and GameControllerLobby carry over from the lobby into the game.
		Assert.True(Find("Music") && Find("GameUserInfo") && Find("GameControllerLobby"));
	}
}
