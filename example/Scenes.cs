// Lays out scene 1 (the lobby) and scene 2 (the game) in code, as their scene files would hold
// them. Prefabs live under an inactive holder, so they never run; their clones come out active.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Engine.LoadScene calls this as its SceneBuilder with the requested index: 1 builds the
	/// lobby, and any other number, 0 or 3 as well, builds the game.
	/// </summary>
	public static void Build(int scene)
	{
		if (scene == 1) Lobby();
		else Game();
	}

	/// <summary>
	/// Makes one object and places it: the tag keeps its default unless given, and y is always 0,
	/// so every layout lies on the x-z plane that Camera maps to the screen.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, float x = 0f, float z = 0f)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		// SetParent with false keeps the local transform, and the position is set after it, so x
		// and z are offsets from the parent: a Smoke child left at 0,0 sits on its ship.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, 0f, z);
		return go;
	}

	/// <summary>
	/// Every UI element gets an object of its own named after it, since Host.Find and Host.Screen
	/// go by object name and Screen prints one line per object.
	/// </summary>
	static T Ui<T>(string name, GameObject parent) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// An empty label still shows on screen, as its name followed by a colon and nothing.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Ui<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Bars start full. maxValue is set first because a Slider clamps value into its range, and
	/// with the default maximum still in place a value of 130 would not stay 130; Host.Screen then
	/// shows HealthSliderGiant: 130/130.
	/// </summary>
	static Slider Bar(string name, GameObject parent, float max)
	{
		Slider slider = Ui<Slider>(name, parent);
		slider.maxValue = max;
		slider.value = max;
		return slider;
	}

	/// <summary>
	/// A body has its own Rigidbody and a box collider size wide, 1 high and size deep. Two boxes
	/// overlap when, on each axis, twice the distance between centres is below the sum of sizes: a
	/// size-1 player and a size-1 asteroid meet once their centres are less than 1 apart on x and
	/// on z.
	/// </summary>
	static GameObject Body(string name, GameObject parent, string tag, float size)
	{
		GameObject go = Obj(name, parent, tag);
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>().size = new Vector3(size, 1f, size);
		return go;
	}

	/// <summary>
	/// With no lifetime the effect stays and can be replayed, as PlayerController.PlayEffect does
	/// by stopping and playing its ParticleSystem; with a lifetime, a DestroyByTime is added.
	/// </summary>
	static GameObject Effect(string name, GameObject parent, float lifetime = 0f)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<ParticleSystem>();
		if (lifetime > 0f) go.AddComponent<DestroyByTime>().lifetime = lifetime;
		return go;
	}

	/// <summary>
	/// The tag is what Camera.main looks for, and SimpleTouchPad turns touches into world points
	/// through Camera.main. With the camera at x 0 and z 5, the centre of the screen maps to the
	/// world point (0, 0, 5).
	/// </summary>
	static void MainCamera()
	{
		Camera cam = Ui<Camera>("Main Camera", null);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 10f, 5f);
	}

	/// <summary>
	/// Components are grouped as the code that finds them needs: GUIPlayerSelectButton looks up
	/// GameControllerLobby by the tag given here, and IAPManager credits purchases through
	/// GetComponent&lt;StoreButtonController&gt;(), so both must sit on this one object.
	/// </summary>
	static void Lobby()
	{
		MainCamera();
		Obj("Debug").AddComponent<WaitForSecondsExample>();
		GameObject lobbyObject = Obj("GameControllerLobby", null, "GameControllerLobby");
		GameControllerLobby lobby = lobbyObject.AddComponent<GameControllerLobby>();
		lobbyObject.AddComponent<PrefGameInfo>();
		lobbyObject.AddComponent<AdsController>();
		StoreButtonController store = lobbyObject.AddComponent<StoreButtonController>();
		lobbyObject.AddComponent<IAPManager>();
		lobby.startBtnAudio = lobbyObject.AddComponent<AudioSource>();

		// Under the lobby object, so that they go on into the game
		lobby.canvasStore = Ui<Image>("CanvasStore", lobbyObject).gameObject;
		// One Text is shared by the lobby, the store and CanvasStoreAwake, so all three write to
		// the same StoreBolzText.
		lobby.TxtStoreCurrentBolz = store.textStoreCurrentBolz = Label("StoreBolzText", lobby.canvasStore);
		lobby.canvasStore.AddComponent<CanvasStoreAwake>().textCanvasStoreCurrentBolz = lobby.TxtStoreCurrentBolz;
		Ui<Button>("AdBolzButton", lobby.canvasStore);
		Ui<Button>("Buy1000BolzButton", lobby.canvasStore);
		Ui<Button>("CloseStoreButton", lobby.canvasStore);
		lobby.WarningBolzUI = Ui<Image>("WarningBolzUI", lobbyObject).gameObject;
		lobby.TxtWarningMyBolz = Label("WarningMyBolzText", lobby.WarningBolzUI);
		lobby.TxtWarningItemPrice = Label("WarningItemPriceText", lobby.WarningBolzUI);
		// Switched off after its labels are made, so the warning and its two texts stay out of
		// Engine.Live, and so out of Host.Screen, until something turns it on.
		lobby.WarningBolzUI.SetActive(false);

		// Ships 0 to 2 are free; 3 is the giant, with the long health bar
		lobby.players = new GameObject[5];
		// Index i is the ship's playerID, and GUIPlayerSelectButton.UpdatePlayer shows
		// players[playerID]. All five ships start active here, and the first UpdatePlayer call
		// hides every one but the chosen ship.
		lobby.playerButtons = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			lobby.players[i] = Ui<Image>("Ship" + i, null).gameObject;
			GUIPlayerSelectButton select = Ui<Button>("ShipButton" + i, null).gameObject.AddComponent<GUIPlayerSelectButton>();
			select.playerID = i;
			// Ship 3 gets healthbar id 1 and the rest 0; in Game, healthSliders holds the 100 bar
			// at index 0 and the 130 bar at index 1. Ships 3 and 4 start locked.
			select.playerHealthbarID = i == 3 ? 1 : 0;
			select.IsLockedItem = i >= 3;
			lobby.playerButtons[i] = select.gameObject;
		}
		lobby.startBtnText = Label("StartButton", null);
		lobby.TxtBolzLobby = Label("LobbyBolzText", null);
		lobby.TxtBolzLobby.gameObject.AddComponent<BolzUpdateController>();
		// A second PrefGameInfo, on its own object under the GameUserInfo tag, besides the one on
		// the lobby object.
		Obj("GameUserInfo", null, "GameUserInfo").AddComponent<PrefGameInfo>();
		GameObject social = Obj("SocialCenter");
		social.AddComponent<SocialActivityStart>();
		social.AddComponent<SocialActivityBkup>();
		GameObject background = Obj("CameraBackground");
		background.AddComponent<Renderer>();
		background.AddComponent<Cam>();
		CamController camController = Obj("CameraButton").AddComponent<CamController>();
		camController.bgCamPanel = Ui<Image>("CameraPanel", null).gameObject;
		camController.bgCamPanel.AddComponent<Renderer>();
		Obj("Music").AddComponent<DoNotDestoryOnLoad>();
	}

	static void Game()
	{
		MainCamera();
		GameObject canvas = Obj("MainCanvas", null, "MainCanvas");
		GameObject prefabs = Obj("Prefabs");
		prefabs.SetActive(false);

		GameObject popup = Obj("ScorePopup", prefabs);
		Label("PopupText", popup);
		popup.AddComponent<DestroyByTime>().lifetime = 1f;
		canvas.AddComponent<TextSpawn>().textGameObject = popup;

		// The three blast prefabs that Hostile hands to every hostile object, with DestroyByTime
		// lifetimes of 1, 2 and 0.5.
		GameObject explosion = Effect("Explosion", prefabs, 1f);
		GameObject playerExplosion = Effect("PlayerExplosion", prefabs, 2f);
		GameObject boltExplosion = Effect("BoltExplosion", prefabs, 0.5f);
		GameObject flame = Obj("Flame", prefabs);
		flame.AddComponent<MoveTransform>().speed = 8f;
		flame.AddComponent<DestroyByTime>().lifetime = 0.3f;

		// Gives a hostile object its Done_DestroyByContact with the shared blast prefabs, a damage
		// state, a score and the items it holds. Extra explosions and smokes start as empty
		// arrays; the mini boss and boss replace them on the returned component, and OptionBox
		// uses it to clear the explosion.
		Done_DestroyByContact Hostile(GameObject go, int damageState, int scoreValue, params GameObject[] items)
		{
			Done_DestroyByContact hit = go.AddComponent<Done_DestroyByContact>();
			hit.explosion = explosion;
			hit.playerExplosion = playerExplosion;
			hit.boltExplosion = boltExplosion;
			hit.damageState = damageState;
			hit.scoreValue = scoreValue;
			hit.items = items;
			hit.extraExplosions = new GameObject[0];
			hit.damageSmokes = new GameObject[0];
			return hit;
		}

		// Each weapon is its own child object under holder, with one ShotSpawn child per angle,
		// 0.5 behind the weapon and turned by that angle about y. Angle 180 turns the spawn's
		// forward from +z to −z, and the boss's 155 and 205 give a pair 25 degrees either side of
		// that. Duration is always 2 and gfxs is empty.
		WeaponController Weapon(GameObject holder, string name, GameObject shot, float fireRate, float delay, params float[] angles)
		{
			WeaponController weapon = Ui<WeaponController>(name, holder);
			weapon.shot = shot;
			weapon.fireRate = fireRate;
			weapon.initStartDelay = delay;
			weapon.duration = 2f;
			weapon.gfxs = new GameObject[0];
			weapon.shotSpawns = angles.Select(a =>
			{
				Transform spawn = Obj("ShotSpawn", weapon.gameObject, z: -0.5f).transform;
				spawn.localRotation = Quaternion.Euler(0f, a, 0f);
				return spawn;
			}).ToArray();
			return weapon;
		}

		// Every evasive enemy shares this boundary (x −5 to 5, z −20 to 20) and these ranges. Only
		// holdPositionZ differs: −20 for the dodger, 9 for the mini boss and 10 for the boss,
		// which also lowers dodge to 2 on the returned component.
		EvasiveManeuverSide Maneuver(GameObject go, float holdPositionZ)
		{
			EvasiveManeuverSide maneuver = go.AddComponent<EvasiveManeuverSide>();
			maneuver.boundary = new Done_Boundary { xMin = -5f, xMax = 5f, zMin = -20f, zMax = 20f };
			maneuver.tilt = 5f;
			maneuver.dodge = 3f;
			maneuver.smoothing = 5f;
			maneuver.startWait = new Vector2(0.5f, 1f);
			maneuver.maneuverRange = new Vector2(1f, 2f);
			maneuver.maneuverWait = new Vector2(1f, 2f);
			maneuver.holdPositionZ = holdPositionZ;
			return maneuver;
		}

		// Pickups get lifeLength 15 and a direction range of −3 to −2; option boxes change the
		// range to −2 to −1 on the returned component.
		EvasiveManeuverItems Drift(GameObject go)
		{
			EvasiveManeuverItems drift = go.AddComponent<EvasiveManeuverItems>();
			drift.lifeLength = 15f;
			drift.directionRange = new Vector2(-3f, -2f);
			return drift;
		}

		// The player's bolts: type 0 plain, 1 laser, 2 homing; each level a wider bolt
		string[] boltTags = { "PlayerBolt", "PlayerBoltLaser", "PlayerBoltFollow" };
		// Bolt i has type i / 3 and level i % 3, and PlayerController fires boltTypes[3 × type +
		// level], so this order matters. Size grows 0.3, 0.6, 0.9 with the level: Bolt7 is a
		// homing bolt of level 1, tagged PlayerBoltFollow and 0.6 wide.
		GameObject[] bolts = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			bolts[i] = Body("Bolt" + i, prefabs, boltTags[i / 3], 0.3f + 0.3f * (i % 3));
			// Homing bolts (6 to 8) get MoveTowardsEnemy at speed 12; the rest get Mover at 20.
			if (i >= 6) bolts[i].AddComponent<MoveTowardsEnemy>().speed = 12f;
			else bolts[i].AddComponent<Mover>().speed = 20f;
		}

		// Enemy shots are hostile too, each with damage state 0 and score 0, and all three share
		// the EnemyBolt tag.
		GameObject enemyBolt = Body("EnemyBolt", prefabs, "EnemyBolt", 0.4f);
		enemyBolt.AddComponent<Mover>().speed = 10f;
		Hostile(enemyBolt, 0, 0);
		GameObject hardBolt = Body("EnemyBoltHard", prefabs, "EnemyBolt", 0.4f);
		hardBolt.AddComponent<MoveTransform>().speed = 8f;
		Hostile(hardBolt, 0, 0);
		GameObject homingShot = Body("HomingShot", prefabs, "EnemyBolt", 0.5f);
		homingShot.AddComponent<MoveTowards>();
		Hostile(homingShot, 0, 0);

		GameObject bolzItem = Body("BolzItem", prefabs, "Untagged", 1.5f);
		bolzItem.AddComponent<BolzController>();
		bolzItem.AddComponent<PrefGameInfo>();
		bolzItem.AddComponent<AudioSource>();
		Drift(bolzItem);
		// Slot 0 stays null: the default bolt has no pickup. The loop builds only the laser (1)
		// and homing (2) pickups, and later code takes them by index: the weapon option box gets 1
		// and the boss gets 2.
		GameObject[] weaponItems = new GameObject[3];
		for (int i = 1; i < 3; i++)
		{
			weaponItems[i] = Body("WeaponItem" + i, prefabs, "Untagged", 1.5f);
			ItemBoltChange change = weaponItems[i].AddComponent<ItemBoltChange>();
			change.boltTypeId = i;
			// ItemBoltChange applies this rate after SetBoltTypeId, so it overrides the 0.5 that a
			// change of type sets.
			change.fireRate = 0.3f;
			Drift(weaponItems[i]);
		}
		// The bomb pickup has no body of its own; its Bomb child carries MoveTowardsTail.
		GameObject bombItem = Obj("BombItem", prefabs);
		Obj("Bomb", bombItem).AddComponent<MoveTowardsTail>();

		// Option boxes are hostile bodies worth 5 that hold items. They drift with a smaller
		// direction range than the pickups and have no explosion of their own.
		GameObject OptionBox(string name, params GameObject[] items)
		{
			GameObject box = Body(name, prefabs, "OptionBox", 1.5f);
			Drift(box).directionRange = new Vector2(-2f, -1f);
			Hostile(box, 0, 5, items).explosion = null;
			return box;
		}

		GameObject asteroid = Body("Asteroid", prefabs, "Enemy", 1f);
		asteroid.AddComponent<Mover>().speed = -5f;
		asteroid.AddComponent<RandomRotator>().tumble = 5f;
		Hostile(asteroid, 0, 10);
		GameObject enemyShip = Body("EnemyShip", prefabs, "Enemy", 1f);
		enemyShip.AddComponent<Mover>().speed = -4f;
		Weapon(enemyShip, "Weapon", enemyBolt, 1f, 0.5f, 180f);
		// Damage state 1, worth 20, with one Smoke child; its single weapon points straight back.
		Hostile(enemyShip, 1, 20).damageSmokes = new[] { Obj("Smoke", enemyShip) };
		GameObject dodger = Body("EnemyDodger", prefabs, "Enemy", 1f);
		Maneuver(dodger, -20f);
		Hostile(dodger, 1, 30);

		// Mini boss: damage state 6, worth 100, drops a bolz pickup and has a dark red damage
		// material.
		GameObject miniBoss = Body("MiniBoss", prefabs, "Enemy", 2f);
		Maneuver(miniBoss, 9f);
		Weapon(miniBoss, "Weapon", homingShot, 2f, 1f, 0f);
		Done_DestroyByContact miniBossHit = Hostile(miniBoss, 6, 100, bolzItem);
		miniBossHit.MatToDamage = new Material { color = new Color32(55, 0, 0, 255) };
		miniBossHit.damageSmokes = new[] { Obj("Smoke", miniBoss) };
		Obj("Gun", miniBoss).AddComponent<RotateTarget>();
		// The shield has a collider but no Rigidbody, so attachedRigidbody finds the mini boss's
		// body up the parents. The Engine skips pairs on the same body, so the shield and the mini
		// boss never trigger each other, but bolts, which have bodies of their own, still meet the
		// shield 1.5 to the side.
		GameObject shield = Obj("Shield", miniBoss, x: 1.5f);
		shield.AddComponent<Collider>();
		shield.AddComponent<DestroyPlayerBolt>();

		// The player
		GameObject player = Body("Player", null, "Player", 1f);
		PlayerController playerController = player.AddComponent<PlayerController>();
		playerController.fireRate = 0.25f;
		playerController.shotSpawn = Obj("ShotSpawn", player, z: 0.8f).transform;
		playerController.boltTypes = bolts;
		// A fresh material that PlayerController.Start colours cyan and SetBoltTypeId recolours
		// for each bolt type.
		playerController.matWeaponBodyColor = new Material();
		playerController.itemEffectWpnChange = Effect("WeaponChangeFx", player);
		playerController.itemEffectSpecial = new[] { Effect("BombFx", player) };
		// The touch pad whose pointer position PlayerController.FixedUpdate follows.
		playerController.touchPad = Ui<Image>("TouchPad", canvas).gameObject.AddComponent<SimpleTouchPad>();
		PlayerHealth playerHealth = player.AddComponent<PlayerHealth>();
		playerHealth.healthSliders = new[] { Bar("HealthSlider", canvas, 100f), Bar("HealthSliderGiant", canvas, 130f) };
		playerHealth.recoveryFx = Effect("RecoveryFx", player);
		playerHealth.healthBar = Ui<Image>("HealthBar", canvas).gameObject;
		playerHealth.healthBar.GetComponent<Image>().color = Color.green;
		playerHealth.damageImage = Ui<Image>("DamageImage", canvas).gameObject;
		playerHealth.damageFx = Obj("DamageSmoke", player);
		playerHealth.damageFx.SetActive(false);
		player.AddComponent<Damage_Color>().mats = new[] { new Material() };
		player.GetComponent<Damage_Color>().duration = 0.5f;
		// Five models, one for each lobby ship, each with a sprite child; all start active.
		GameObject[] models = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			models[i] = Obj("ShipModel" + i, player);
			Obj("Sprite", models[i]).AddComponent<SpriteRenderer>();
		}
		// The missile spawn is its own spawn point and fires the level-0 homing bolt, bolts[6].
		ShotSpawn missiles = Ui<ShotSpawn>("MissileSpawn", player);
		missiles.shotSpawn = missiles.transform;
		missiles.shot = bolts[6];
		// PlayerController counts and removes tail items as the children of this tagged root
		// object, which follows the player through MoveTowardsTarget.
		GameObject tail = Obj("PlayerTail", null, "PlayerTail");
		tail.AddComponent<Rigidbody>();
		tail.AddComponent<MoveTowardsTarget>().targetG = player;

		// The boss: damage state 15, worth 500. It holds the bomb, bolz and homing pickups and has
		// two smokes and three extra explosions as children.
		GameObject boss = Body("Boss", prefabs, "EnemyBoss", 3f);
		Maneuver(boss, 10f).dodge = 2f;
		Done_DestroyByContact bossHit = Hostile(boss, 15, 500, bombItem, bolzItem, weaponItems[2]);
		bossHit.MatToDamage = new Material { color = new Color32(55, 55, 55, 255) };
		bossHit.damageSmokes = new[] { Obj("Smoke", boss), Obj("Smoke", boss) };
		bossHit.extraExplosions = new[] { Obj("ExtraExplosion", boss), Obj("ExtraExplosion", boss), Obj("ExtraExplosion", boss) };
		BossWeaponController bossWeapons = boss.AddComponent<BossWeaponController>();
		// All three fire the hard enemy bolt: Weapon0 a pair at ±25 degrees from straight back,
		// Weapon1 a pair at ±45 and Weapon2 one straight back, with start delays of 1, 2 and 2.
		bossWeapons.weaponControllers = new[] {
			Weapon(boss, "Weapon0", hardBolt, 1f, 1f, 155f, 205f),
			Weapon(boss, "Weapon1", hardBolt, 1f, 2f, 135f, 225f),
			Weapon(boss, "Weapon2", hardBolt, 1.5f, 2f, 180f) };
		RotateObjects rotor = Ui<RotateObjects>("Rotor", boss);
		rotor.axisY = true;
		bossWeapons.rotateObject = new[] { rotor.gameObject };
		bossWeapons.fxs = new[] { Obj("RotorFx", boss) };
		// The minion spawner starts disabled, and the Engine only starts and updates enabled
		// behaviours, so it does nothing until something enables it. It holds the enemy ship
		// prefab, a spawn point 1.5 behind the boss, numSpawn 2 and a loop offset of 4.
		EnemySpawn minions = boss.AddComponent<EnemySpawn>();
		minions.enabled = false;
		minions.position = Obj("SpawnPoint", boss, z: -1.5f).transform;
		minions.enemyG = enemyShip;
		minions.numSpawn = 2;
		minions.offsetTimeSpawn = 0.5f;
		minions.isLoop = true;
		minions.offsetTimeLoop = 4f;
		FireAtPlayer turret = Ui<FireAtPlayer>("Turret", boss);
		turret.FireObject = flame;
		turret.player = player;

		// Tagged GameController, the tag PlayerController uses to reach it. ItemTrigger on the
		// same object gets the bolz pickup prefab, which it clones at the player's position.
		GameObject gameControllerObject = Obj("GameController", null, "GameController");
		GameController gameController = gameControllerObject.AddComponent<GameController>();
		gameControllerObject.AddComponent<ItemTrigger>().bolzItem = bolzItem;
		gameControllerObject.AddComponent<AdsController>();
		gameControllerObject.AddComponent<SocialActivity>();
		gameControllerObject.AddComponent<SpriteRenderer>();
		// Hazards, mini bosses, bosses and option boxes are all prefabs from the inactive holder.
		gameController.hazards = new[] { asteroid, enemyShip, dodger };
		gameController.miniBosses = new[] { miniBoss };
		gameController.bosses = new[] { boss };
		gameController.optionboxes = new[] { OptionBox("OptionBoxWeapon", weaponItems[1], bolzItem), OptionBox("OptionBoxBomb", bombItem, bolzItem) };
		gameController.spawnValues = new Vector3(5f, 0f, 16f);
		gameController.hazardCount = 3;
		gameController.startWait = 1f;
		gameController.waveWait = 1f;
		gameController.miniBossLab = 2;
		gameController.bossLab = 3;
		gameController.playerModels = models;
		gameController.playerBombs = new[] { bombItem };
		gameController.scoreText = Label("ScoreText", canvas);
		gameController.gameOverText = Label("GameOverText", canvas);
		gameController.uiItemText = Label("ItemText", canvas);
		gameController.levelText = Label("LevelText", canvas);
		// The only label with starting text: BossWarning shows WARNING.
		gameController.bossWarningText = Label("BossWarning", canvas, "WARNING").gameObject;
		gameController.bossWarningText.AddComponent<TextEffects>();
		gameController.restartButton = Ui<Button>("RestartButton", canvas).gameObject;
		gameController.continueButton = Ui<Button>("ContinueButton", canvas).gameObject;
		gameController.continueBlzButton = Ui<Button>("Continue1000BolzButton", canvas).gameObject;
		// The boss energy bar runs from 0 to 1 and starts hidden.
		gameController.sliderBossEnergy = Bar("BossEnergySlider", canvas, 1f);
		gameController.sliderBossEnergy.gameObject.SetActive(false);
		gameController.uiBolzText = Label("BolzText", canvas);
		gameController.uiPlayerlifeText = Label("LifeText", canvas);
		gameController.uiHighScoreText = Label("HighScoreText", canvas);
		gameController.uiHighScoreNameText = Label("HighScoreNameText", canvas);
		gameController.panelScores = Ui<Image>("PanelScores", canvas).gameObject;
		gameController.uiHighScoreNameInputText = Label("NameInput", gameController.panelScores);
		gameController.uiHighScoreNew = Label("NewHighScore", gameController.panelScores);
		// These buttons only get names here; nothing in this method wires them to a handler.
		foreach (string button in new[] { "PauseButton", "ShopButton", "AdButton", "BombButton", "LeaderboardButton" })
			Ui<Button>(button, canvas);

		// The boundary is a 16 × 10 × 30 box centred at z 5 with no Rigidbody, so it only pairs
		// with bodies. A size-1 body counts as inside while |x| < 8.5, |y| < 5.5 and z lies
		// between −10.5 and 20.5.
		GameObject boundary = Obj("Boundary", null, "Boundary", z: 5f);
		boundary.AddComponent<Collider>().size = new Vector3(16f, 10f, 30f);
		boundary.AddComponent<DestroyByBoundary>();
		// The scrolling background sits at z 10 with scroll speed −0.25 and tile size 30, and has
		// a stars child whose shader animation ranges from 0 to 0.5.
		GameObject background = Obj("Background", z: 10f);
		BGScroller scroller = background.AddComponent<BGScroller>();
		scroller.scrollSpeed = -0.25f;
		scroller.tileSizeZ = 30f;
		GameObject stars = Obj("Stars", background);
		stars.AddComponent<Renderer>();
		stars.AddComponent<AnimateShaderLR>().MinMax = new Vector2(0f, 0.5f);
	}
}
