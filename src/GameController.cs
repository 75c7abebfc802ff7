/*
 * Runs one play session. At start it reads the chosen ship, health bar id, Bolz balance and stored
 * high score from the lobby object, if one is found. It then shows the player, gives it three
 * bombs and starts the SpawnWaves coroutine. SpawnWaves loops over numbered labs, and each lab
 * spawns either a boss or a run of hazards drawn from a sliding window of the hazards array, with
 * a mini boss added on some labs. AddScore, SetPlayerDie, GameOver and ContinueGame move the
 * session between playing, waiting for a continue and game over. Pausing works by setting
 * Time.timeScale, and Update drives the level text pulse and the flashing after a continue.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// Ordered enemy prefabs. SpawnWaves reads three consecutive entries starting at
    /// startIdHazardGroup, so the array needs at least three.
    /// </summary>
    public GameObject[] hazards;
    /// <summary>
    /// On mini boss labs, one of these is picked at random as the extra last member of the hazard
    /// group.
    /// </summary>
    public GameObject[] miniBosses;
    /// <summary>
    /// One boss spawns per boss lab, taken in array order and wrapping back to the first after the
    /// last.
    /// </summary>
    public GameObject[] bosses;
    /// <summary>
    /// A random one spawns alongside the first hazard and after that alongside every tenth hazard
    /// across the whole session.
    /// </summary>
    public GameObject[] optionboxes;

    /// <summary>
    /// x is the half-width of the random horizontal spawn range; y and z are used unchanged for
    /// every spawn.
    /// </summary>
    public Vector3 spawnValues;
    /// <summary>
    /// Hazards spawned in one normal lab; SpawnWaves adds 2 after each normal lab.
    /// </summary>
    public int hazardCount;
    public float spawnWait;
    public float startWait;
    public float waveWait;

    /// <summary>
    /// Any lab number divisible by this is a boss lab, and that wins over the mini boss check. This
    /// value and miniBossLab must be nonzero, because int modulo by zero throws.
    /// </summary>
    public int bossLab;
    public int miniBossLab;

    public GameObject[] playerModels;
    /// <summary>
    /// Index into playerModels, taken from the lobby; it stays 0 when no lobby object is found.
    /// </summary>
    private int idPlayerModel;
    public GameObject[] playerBombs;

    public Text scoreText;
    public Text gameOverText;
    public Text uiItemText;
    public Text levelText;
    public GameObject bossWarningText;
    public GameObject restartButton;
    public GameObject continueButton;
    public GameObject continueBlzButton;
    public Slider sliderBossEnergy;

    public Text uiBolzText;
    public Text uiPlayerlifeText;
    public Text uiHighScoreText;
    public Text uiHighScoreNameText;
    public Text uiHighScoreNameInputText;
    public Text uiHighScoreNew;
    private AdsController adsController;

    private PlayerController playerController;
    private StoreButtonController storeButtonController;
    private GameControllerLobby gameControllerLobby;
    private PrefGameInfo PrefGameInfo;
    private SocialActivity socialActivity;
    private ItemTrigger itemTrigger;
    private GameObject player;

    /// <summary>
    /// Set by GameOver and cleared by a paid continue or a restart; AddScore ignores points while
    /// it is true.
    /// </summary>
    public bool gameOver;

    private int score;
    private int currentWave;
    /// <summary>
    /// Shown as LEVEL n. It starts at 1 and increases after every boss or normal lab.
    /// </summary>
    private int currentLab;
    private bool isPaused;
    /// <summary>
    /// Session copy of the currency balance; SetBolzNum also writes it back to PrefGameInfo,
    /// SetCurrentBolz does not.
    /// </summary>
    private int currentBolz;
    /// <summary>
    /// Index of the boss that the next boss lab spawns.
    /// </summary>
    private int currentBossId;

    public GameObject panelScores;
    public Text[] scoreTexts;
    public string username;

    /// <summary>
    /// Tracks the best score so far, while numHighestScoreInit keeps the value loaded at start, so
    /// OpenScoresUI can tell whether this session set a new record.
    /// </summary>
    private int numHighestScore;
    private int numHighestScoreInit;
    private string nameHighScore;
    private bool isRestarted;

    private int sliderID;
    /// <summary>
    /// Spare lives. SetPlayerDie ends the game when this is 0; otherwise ContinueGame spends one.
    /// </summary>
    private int numCurrentLife;
    /// <summary>
    /// Bomb count given at spawn and refilled up to after each continue.
    /// </summary>
    private const int numInitPlayerBombs = 3;
    private bool isContinued;
    /// <summary>
    /// Floor for the spacing between hazard spawns that SpawnWaves shortens each lab.
    /// </summary>
    private float minWaitSpawnTime = 0.4f;
    /// <summary>
    /// Transparent white, used as the low end of the level text pulse in Update.
    /// </summary>
    private Color32 initColor = new Color32(255, 255, 255, 0);//start
    /// <summary>
    /// While true, Update flashes the ship and keeps the player's collider disabled.
    /// </summary>
    private bool isPlayerFlickOn;
    /// <summary>
    /// Lives given at start; ship 3 gets two more on top of this.
    /// </summary>
    private int numInitPlayerLives;
    /// <summary>
    /// Seconds of flashing left; it is 3 for the first continue and reset to 5 when a flashing run
    /// ends.
    /// </summary>
    private float timePlayerFX;

    // Use this for initialization
    void Start()
    {
        Debug.unityLogger.Log("## Start Level : ", currentLab);
        Debug.unityLogger.Log("## Start Wave : ", currentWave);

        //Get class component
        itemTrigger = this.gameObject.GetComponent<ItemTrigger>();
        adsController = GetComponent<AdsController>();
        // All models are hidden here; SpawnPlayer later shows only the selected one.
        foreach (GameObject playerModel in playerModels)
        {
            playerModel.SetActive(false);
        }


        socialActivity = this.gameObject.GetComponent<SocialActivity>();

        // The lobby object is carried over from the lobby scene. Without it the ship, health bar
        // and stored values keep their defaults, and later calls through gameControllerLobby,
        // storeButtonController or PrefGameInfo need these references to have been set.
        GameObject gameControllerLobbyObject = GameObject.FindGameObjectWithTag("GameControllerLobby");

        if (gameControllerLobbyObject)
        {
            gameControllerLobby = gameControllerLobbyObject.GetComponent<GameControllerLobby>(); //GameControllerLobby
            storeButtonController = gameControllerLobby.GetComponent<StoreButtonController>();
            idPlayerModel = gameControllerLobby.currentPlayerID;
            PrefGameInfo = gameControllerLobby.GetComponent<PrefGameInfo>();
            nameHighScore = PrefGameInfo.GetCurrentHighScoreName();
            currentBolz = PrefGameInfo.GetCurrentBolz();
            //Manage player life point UI
            sliderID = gameControllerLobby.currentPlayerHealthbarID;
            //add 2 more lives for giant player
            if (idPlayerModel == 3)
            {
                numInitPlayerLives += 2;
            }

            numHighestScore = PrefGameInfo.GetCurrentHighScore();// Manage highscrore UI
            numHighestScoreInit = numHighestScore;
            nameHighScore = PrefGameInfo.GetCurrentHighScoreName();

            // Tells the lobby object it is no longer showing, so UpdateBolzLobby stops writing the
            // lobby Bolz label.
            gameControllerLobby.SetIsLobby(false);
        }

        bossWarningText.SetActive(false);
        // Length of the first flashing run after a continue.
        timePlayerFX = 3;
        isContinued = true;
        isPlayerFlickOn = false;

        // Must come after the lobby values above, because SpawnPlayer uses idPlayerModel and
        // sliderID.
        SpawnPlayer();

        gameOver = false;
        gameOverText.text = string.Empty;
        restartButton.SetActive(false);
        continueButton.SetActive(false);
        continueBlzButton.SetActive(false);
        UpdateScore();

        SetBolzTextUI(currentBolz);

        Debug.unityLogger.Log("#high score : ", numHighestScore);
        Debug.unityLogger.Log("#high score name : ", nameHighScore);

        SetHighScoreTextUI(numHighestScore);
        SetHighScoreNameTextUI(nameHighScore);

        panelScores.SetActive(false);

        panelScores.SetActive(false);

        score = 0;
        //Set player life
        SetPlayerLives(numInitPlayerLives);
        // Starting at 1 keeps the first lab from counting as a boss lab, since 0 is divisible by
        // every divisor used in SpawnWaves.
        currentLab = 1;
        currentWave = 0;
        StartCoroutine(SpawnWaves());
    }


    /// <summary>
    /// Finds the Player-tagged object, shows the selected model, binds the health bar slider and
    /// spawns the starting bombs at the player's position.
    /// </summary>
    void SpawnPlayer()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerController = player.GetComponent<PlayerController>();
        SetPlayerModel(idPlayerModel);
        player.GetComponent<PlayerHealth>().SetHealthSliderID(sliderID);

        //Set Player initial weapons
        for (int i = 0; i < numInitPlayerBombs; i++)
        {
            // ContinueGame later counts these through playerController.GetSizeTailItems to refill
            // them.
            Instantiate(playerBombs[0], player.transform.position, player.transform.rotation);
        }
    }

    /// <summary>
    /// Throws IndexOutOfRangeException unless playerID is below playerModels.Length.
    /// </summary>
    public void SetPlayerModel(int playerID)
    {
        for (int i = 0; i < playerModels.Length; i++)//Hid all player models in the game controller
        {
            playerModels[i].SetActive(false);
        }
        playerModels[playerID].SetActive(true); //show selected player model in game contoller
    }

    public void SetUserName(string usrname)
    {
        username = usrname;
        Debug.Log("+++ SETTING USERNAME " + username);
    }

    /// <summary>
    /// Saves the typed name as the high score holder, hides the panel, then calls
    /// itemTrigger.SetAwardBolzOn and storeButtonController.buyBolzCmd(500). ContinueGame and
    /// RestartGame call this first when the panel is open, so the name is saved before either of
    /// them goes on.
    /// </summary>
    public void SaveAndCloseScoresUI()
    {
        AudioSource aud = gameControllerLobby.startBtnAudio;
        aud.Play();

        SetHighScoreName(uiHighScoreNameInputText.text);
        SetHighScoreNameTextUI(uiHighScoreNameInputText.text);
        Debug.unityLogger.Log("#NAME : ", uiHighScoreNameInputText.text);
        panelScores.SetActive(false);
        itemTrigger.SetAwardBolzOn();
        storeButtonController.buyBolzCmd(500);
    }

    /// <summary>
    /// Shows the name entry panel only when this session beat the score loaded at start. For
    /// example, loaded 1200 and reached 1500 shows 1500; reached 1100 shows nothing.
    /// </summary>
    public void OpenScoresUI()
    {
        if (numHighestScoreInit < numHighestScore)
        {
            uiHighScoreNew.text = numHighestScore.ToString();
            panelScores.SetActive(true);
            continueButton.SetActive(false);
        }
    }

    public void ReportScoreLeaderBoard()
    {
        socialActivity.CmdScoreReport(score);
    }

    public int GetCurrentBolz()
    {
        return currentBolz;
    }

    /// <summary>
    /// Replaces the balance and refreshes the label without saving it to PrefGameInfo.
    /// </summary>
    public void SetCurrentBolz(int num)
    {
        currentBolz = num;
        SetBolzTextUI(currentBolz);
    }

    public void OpenBolzShop()
    {
        PauseGame(true);
        gameControllerLobby.OpenStoreUI();
    }

    public void CloseBolzShop()
    {
        gameControllerLobby.CloseStoreUI();
        PauseGame(false);
    }

    /// <summary>
    /// Adds a signed amount, saves it and refreshes the label. ContinueGame passes -1000 to pay for
    /// a continue and 0 just to write the balance back.
    /// </summary>
    public void SetBolzNum(int bolzNum)
    {
        currentBolz = currentBolz + bolzNum;
        PrefGameInfo.SetCurrentBolz(currentBolz);
        SetBolzTextUI(currentBolz);
    }

    public void SetHighScore(int score)
    {
        PrefGameInfo.SetCurrentHighScore(score);
    }

    public void SetHighScoreName(string name)
    {
        PrefGameInfo.SetCurrentHighScoreName(name);
    }

    /// <summary>
    /// Toggles continueBlzButton, the continue paid with Bolz, not restartButton.
    /// </summary>
    public void SetRestartButton(bool isActive)
    {
        continueBlzButton.SetActive(isActive);
    }

    void SetContinueButton(bool isActive)
    {
        continueButton.SetActive(isActive);
    }

    public void SetCurrentWaveLevel(int wave)
    {
        currentWave = wave;
    }

    public int GetCurrentLevel()
    {
        return currentLab;
    }

    public int GetCurrentWaveLevel()
    {
        return currentWave;
    }

    /// <summary>
    /// Freezes time before the ad is shown.
    /// </summary>
    public void ShowAd()
    {
        PauseGame(true);
        adsController.ShowAd();
    }

    /// <summary>
    /// Coroutine where each pass of the outer loop is one lab. It sorts currentLab into boss, mini
    /// boss or normal, builds the hazard group, then either spawns the next boss after a ten second
    /// warning or spawns hazardCount hazards one every waitLoopHazard seconds. After a normal lab
    /// it raises hazardCount, shortens the spacing and moves the group window. The locals hold that
    /// progress across labs.
    /// </summary>
    IEnumerator SpawnWaves()
    {
        // Counts hazards across all labs. An option box spawns whenever this is a multiple of 10
        // before the increment, that is with hazards 0, 10, 20 and so on.
        int hazardSpawnCountTotal = 0;
        int level = 0;
        int startIdHazardGroup = 0;
        int hazardGroupSizeNormal = 3;
        // Decremented for each spawn in mini boss labs; at 0 the next spawn sets
        // isMiniBossSpawned. It is never reset, so in later mini boss labs the flag is raised
        // after the first spawn.
        int numMiniBossSpawn = 2;
        bool isMiniBossLab = false;
        bool isBossLab = false;
        bool isMiniBossSpawned = false;

        // Seconds between hazard spawns. It starts at 1 and drops by 0.1 per normal lab down to
        // minWaitSpawnTime.
        float waitLoopHazard = 1;

        yield return new WaitForSeconds(startWait);
        while (true)
        {
            UpdateLevelText(currentLab);

            // Counts a new wave when currentLab leaves remainder 1. With 6 hazards that happens on
            // labs 1, 7, 13 and so on.
            if (currentLab % hazards.Length == 1)
            {
                currentWave = currentWave + 1;
                SetCurrentWaveLevel(currentWave);
                Debug.unityLogger.Log("Wave Level", currentWave);
            }

            Debug.unityLogger.Log("## currentWave : ", currentWave);
            GameObject bossObj = GameObject.FindGameObjectWithTag("EnemyBoss");

            //waiting for boss to die
            while (bossObj)
            {
                yield return new WaitForSeconds(1);
            }


            GameObject[] hazardGroup = new GameObject[hazardGroupSizeNormal];
            int hazardGroupSize = hazardGroupSizeNormal;

            Debug.unityLogger.Log("Lab", currentLab);


            // Boss wins when both divide the lab. For example, with miniBossLab 3 and bossLab 5,
            // lab 3 is mini boss, lab 5 is boss and lab 15 is boss.
            if (currentLab % miniBossLab == 0)
            {
                if (currentLab % bossLab == 0)
                {
                    Debug.Log("Is bossLab");
                    isBossLab = true;
                }
                else
                {
                    Debug.Log("Is MinibossLab");
                    hazardGroupSize = hazardGroupSize + 1; // Add 1 more mini boss size from normal
                    hazardGroup = new GameObject[hazardGroupSize];
                    isMiniBossLab = true;
                    isMiniBossSpawned = false;
                }


            }
            else if (currentLab % bossLab == 0)
            {
                Debug.Log("Is bossLab");
                isBossLab = true;
            }
            else
            {

                // Clears the mini boss flags so a normal lab has no mini boss slot and no skip
                // rule.
                hazardGroupSize = hazardGroupSizeNormal;
                isMiniBossLab = false;
                isMiniBossSpawned = false;


            }

            for (int i = 0; i < hazardGroupSize; i++)
            {
                if (i == hazardGroupSize - 1 && isMiniBossLab) // Add a mini boss to the last element of hazardGroup
                {
                    int miniBossID = UnityEngine.Random.Range(0, miniBosses.Length);
                    Debug.unityLogger.Log("Mini boss id", miniBossID);

                    hazardGroup[i] = miniBosses[miniBossID];
                }
                else
                {
                    // Needs startIdHazardGroup + 2 to be a valid index. Both group sizes read
                    // exactly three hazard entries, because the fourth slot holds the mini boss.
                    hazardGroup[i] = hazards[i + startIdHazardGroup];
                }

            }

            if (isBossLab)
            {

                Debug.Log("Is boss lab");
                // Ten seconds in all: five quiet, then five with the warning shown. WaitForSeconds
                // uses scaled time, so a pause stretches them.
                yield return new WaitForSeconds(5);
                bossWarningText.SetActive(true);
                yield return new WaitForSeconds(5);
                bossWarningText.SetActive(false);
                GameObject hazard = bosses[currentBossId];
                Vector3 spawnPosition = new Vector3(UnityEngine.Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                Quaternion spawnRotation = Quaternion.identity;
                Instantiate(hazard, spawnPosition, spawnRotation); //Spawn Hazard

                // Wraps to the first boss after the last one has spawned.
                if (currentBossId >= bosses.Length - 1)
                {
                    currentBossId = 0; //Reset Boss groups
                }
                else
                {
                    currentBossId = currentBossId + 1; //loop to the Boss group
                }

                isBossLab = false;

            }
            else
            {
                Debug.Log("Is normal lab");
                for (int i = 0; i < hazardCount; i++)
                {

                    // The roll can land on any slot, including the mini boss slot.
                    int spawnId = UnityEngine.Random.Range(0, hazardGroup.Length);

                    if (isMiniBossSpawned)//jump to normal enemy type
                    {
                        // Once the mini boss quota is used up, a roll on the last slot is moved to
                        // the slot before it.
                        if (spawnId == hazardGroup.Length - 1)
                        {
                            spawnId--;
                        }
                    }

                    if (isMiniBossLab && i == hazardCount - 1)// Force to spawn mini boss at the end
                    {
                        spawnId = hazardGroup.Length - 1;
                    }
                    GameObject hazard = hazardGroup[spawnId];
                    Vector3 spawnPosition = new Vector3(UnityEngine.Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z); ;
                    Quaternion spawnRotation = Quaternion.identity;
                    Instantiate(hazard, spawnPosition, spawnRotation); //Spawn Hazard


                    //Spawn option box
                    if (hazardSpawnCountTotal % 10 == 0)
                    {
                        GameObject ob = optionboxes[UnityEngine.Random.Range(0, optionboxes.Length)];
                        Vector3 spawnPos = new Vector3(UnityEngine.Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z); ;
                        Quaternion spawnRot = Quaternion.identity;
                        Instantiate(ob, spawnPos, spawnRot); //Spawn option box
                    }

                    hazardSpawnCountTotal++;

                    // Trace with a fresh count of 2: the first spawn leaves 1, the second leaves
                    // 0, and the third sets isMiniBossSpawned.
                    if (isMiniBossLab)
                    {
                        if (numMiniBossSpawn <= 0)
                        {
                            isMiniBossSpawned = true;
                        }
                        else
                        {
                            numMiniBossSpawn--;
                        }
                    }

                    yield return new WaitForSeconds(waitLoopHazard);

                }
                hazardCount = hazardCount + 2; //Increments enemy plane every level
                yield return new WaitForSeconds(waveWait);
                level++;
                startIdHazardGroup++;

                // shorten the wait between enemy spawns for every Lab
                if (waitLoopHazard > minWaitSpawnTime)
                {
                    // Steps run 1.0, 0.9 … 0.4. Rounding to two places keeps float drift from
                    // making the last step land just above or below minWaitSpawnTime.
                    waitLoopHazard = waitLoopHazard - 0.1f;
                    var rounded = System.Math.Round(waitLoopHazard, 2);
                    waitLoopHazard = System.Convert.ToSingle(rounded);
                }

                //Spawn HazardGroups loop
                if (startIdHazardGroup + hazardGroupSizeNormal - 1 == hazards.Length)
                {
                    startIdHazardGroup = 0;
                }
            }

            // Boss labs and normal labs both advance the lab number.
            currentLab++;
        }
    }

    /// <summary>
    /// Multiplies each Mover's speed by currentWave, so wave 2 doubles it and wave 0 sets it to 0;
    /// objects without a Mover are skipped.
    /// </summary>
    void SetHazardMoveSpeed(GameObject[] hazardGroup)
    {
        foreach (GameObject h in hazardGroup)
        {
            if (h.GetComponent<Mover>())
            {
                h.GetComponent<Mover>().speed = h.GetComponent<Mover>().speed * currentWave;
            }
        }
    }

    /// <summary>
    /// Adds points and, once the total passes the best score, updates the label and saves it at
    /// once, so the stored value follows the session best.
    /// </summary>
    public void AddScore(int newScoreValue)
    {
        if (gameOver)//Do not accumulate score after game over
        {
            return;
        }
        else
        {
            score += newScoreValue;
            UpdateScore();

            //Save high score variable
            if (score > numHighestScore)
            {
                uiHighScoreText.text = score.ToString();
                numHighestScore = score;
                SetHighScore(score);
            }

            Debug.unityLogger.Log("score : ", score);
        }
    }

    public void SetItemTextUI(int num)
    {
        uiItemText.text = num.ToString();
    }

    public void SetBolzTextUI(int num)
    {
        uiBolzText.text = num.ToString();
    }

    public void SetHighScoreTextUI(int num)
    {
        uiHighScoreText.text = num.ToString();
    }

    public void SetHighScoreNameTextUI(string name)
    {
        uiHighScoreNameText.text = name;
    }

    void UpdateScore()
    {
        scoreText.text = score.ToString();
    }

    void UpdateLevelText(int level)
    {
        levelText.text = "LEVEL " + level.ToString();
    }

    /// <summary>
    /// Shows the Bolz continue button, reports the score, saves the best score and opens the name
    /// panel only on a new record.
    /// </summary>
    public void GameOver() //This is called from PLAYER HEALTH script
    {
        gameOverText.text = "Game Over";
        gameOver = true;
        SetRestartButton(true);
        ReportScoreLeaderBoard();
        SetHighScore(numHighestScore);
        OpenScoresUI();
    }

    /// <summary>
    /// Used while lives remain. It clears game over and shows the free continue button; the life
    /// itself is only taken when ContinueGame runs.
    /// </summary>
    void SetContinueGame()
    {
        gameOverText.text = string.Empty;
        gameOver = false;
        SetContinueButton(true);
        ReportScoreLeaderBoard();
    }

    /// <summary>
    /// Resumes after a death. After game over it charges 1000 Bolz, clears enemies and unpauses;
    /// with less than 1000 it pauses, opens the store and returns without reviving. Otherwise it
    /// spends one life. In both resuming cases the player is shown again, health is reset, flashing
    /// starts and bombs are refilled.
    /// </summary>
    public void ContinueGame()
    {
        if (panelScores.activeSelf)
        {
            SaveAndCloseScoresUI();
        }

        PlayerHealth playerHealthScript = player.GetComponent<PlayerHealth>();


        if (gameOver)
        {
            // Exactly 1000 is enough; 999 sends the player to the store.
            if (currentBolz >= 1000)
            {
                PauseGame(false);
                gameOverText.text = string.Empty;
                continueBlzButton.SetActive(false);
                restartButton.SetActive(false);
                SetBolzNum(-1000);
                KillAllEnemy();
                gameOver = false;
                Debug.Log(PrefGameInfo.GetCurrentBolz());
            }
            else
            {
                SetBolzNum(0);
                PauseGame(true);
                gameControllerLobby.OpenStoreUI();
                return;
            }
        }
        else
        {
            // For example, 2 lives become 1. SetPlayerDie ends the game if the player dies again
            // at 0.
            SetPlayerLives(numCurrentLife - 1);
            SetContinueButton(false);
        }

        player.SetActive(true);
        playerHealthScript.ResetHealthSliderValue();
        playerHealthScript.SetHealthSliderColor(Color.green);

        //Player falshing on
        isPlayerFlickOn = true;
        //Reset number bombsss
        int tailItemSize = playerController.GetSizeTailItems();
        // For example, 1 bomb left spawns 2 new ones. With 3 or more the count is zero or negative
        // and the loop spawns none.
        int numBombsRemainings = numInitPlayerBombs - tailItemSize;
        for (int i = 0; i < numBombsRemainings; i++)
        {
            Instantiate(playerBombs[0], player.transform.position, player.transform.rotation);
        }

    }

    /// <summary>
    /// Expects the ship sprite on the first child of the selected model. t climbs from 0 to 1 over
    /// 0.5 s and falls back, so alpha swings between 255 and 20 once a second.
    /// </summary>
    void EffectsPlayerRestart()
    {
        GameObject playerModelObj = playerModels[idPlayerModel];
        Transform shipTransform = playerModelObj.transform.GetChild(0);
        GameObject playerShip = shipTransform.gameObject;
        SpriteRenderer sprPlayerModel = playerShip.GetComponent<SpriteRenderer>();
        Renderer player_renderer = sprPlayerModel.GetComponent<Renderer>();

        float t = Mathf.PingPong(Time.time, 0.5F) / 0.5F; //speed on and off 
        Color32 endColor = new Color32(255, 255, 255, 255);
        player_renderer.material.color = Color.Lerp(endColor, new Color32(255, 255, 255, 20), t);

    }

    /// <summary>
    /// Restores full opacity on the same sprite once flashing ends.
    /// </summary>
    void ResetPlayerColor()
    {
        GameObject playerModelObj = playerModels[idPlayerModel];
        Transform shipTransform = playerModelObj.transform.GetChild(0);
        GameObject playerShip = shipTransform.gameObject;
        SpriteRenderer sprPlayerModel = playerShip.GetComponent<SpriteRenderer>();
        Renderer player_renderer = sprPlayerModel.GetComponent<Renderer>();
        player_renderer.material.color = new Color32(255, 255, 255, 255); //New color 
    }

    /// <summary>
    /// The level text alpha pulses between 0 and 100 over a two second cycle. Flashing counts down
    /// with Time.deltaTime, so it freezes while timeScale is 0.
    /// </summary>
    private void Update()
    {
        float lerp = Mathf.PingPong(Time.time, 1); //speed on and off 
        levelText.color = Color.Lerp(initColor, new Color32(255, 255, 255, 100), lerp);

        if (isPlayerFlickOn)
        {
            // Disabled every frame of the flashing so the player cannot collide until the timer
            // runs out.
            player.GetComponent<Collider>().enabled = false;//set player disable
            timePlayerFX -= Time.deltaTime;
            EffectsPlayerRestart();
            if (timePlayerFX < 0)
            {
                isPlayerFlickOn = false;
                // Resets the timer for the next continue, which therefore flashes for 5 seconds
                // instead of the first 3.
                timePlayerFX = 5;
                player.GetComponent<Collider>().enabled = true;
                ResetPlayerColor();
            }
        }
    }

    public bool GetIsContinued()
    {
        return isContinued;
    }

    public void SetIsContinued(bool val)
    {
        isContinued = val;
    }

    /// <summary>
    /// Chooses between game over at 0 lives and the free continue prompt.
    /// </summary>
    public void SetPlayerDie()
    {
        Debug.Log(currentLab);

        int numLives = GetPlayerLives();
        if (numLives == 0)
        {
            GameOver();
        }
        else
        {
            isContinued = true;
            Debug.unityLogger.Log("####### ContinueGame #########", isContinued);
            Debug.unityLogger.Log("####### Life #########", numCurrentLife);
            SetContinueGame();
        }
    }

    void SetPlayerLives(int num)
    {
        numCurrentLife = num;
        uiPlayerlifeText.text = num.ToString();
    }

    int GetPlayerLives()
    {
        return numCurrentLife;
    }

    /// <summary>
    /// Saves a pending high score name, clears pause and game over state, then reloads scene 2 so a
    /// new GameController runs Start again.
    /// </summary>
    public void RestartGame()
    {
        if (panelScores.activeSelf)
        {
            SaveAndCloseScoresUI();
        }

        // Undoes any pause left by the ad, store or pause button before the reload.
        Time.timeScale = 1;
        isPaused = false;
        gameOver = false;
        gameOverText.text = string.Empty;
        restartButton.SetActive(false);

        UpdateScore();
        StartCoroutine(SpawnWaves());
        SetHighScoreTextUI(numHighestScore);
        SetHighScoreNameTextUI(nameHighScore);
        SetBolzTextUI(currentBolz);
        ReloadGame();
    }

    void ReloadGame()
    {
        SceneManager.LoadScene(2);
    }

    public void MoveToLobby()
    {
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// The parameter shadows the field, hence this.isPaused.
    /// </summary>
    public void PauseGame(bool isPaused)
    {
        if (isPaused)
        {
            Time.timeScale = 0;
            this.isPaused = true;
        }
        else
        {
            Time.timeScale = 1;
            this.isPaused = false;
        }
    }

    /// <summary>
    /// Toggles pause and swaps the sprite on this object's SpriteRenderer, loading it from
    /// Resources by name.
    /// </summary>
    public void PauseGameBtnCommand()
    {
        if (!isPaused)
        {
            Time.timeScale = 0;
            isPaused = true;
            this.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("txt_pause", typeof(Sprite)) as Sprite;

        }
        else
        {
            Time.timeScale = 1;
            isPaused = false;
            this.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("txt_play_pause", typeof(Sprite)) as Sprite;
        }
    }

    /// <summary>
    /// Takes one snapshot of enemies and enemy bolts, then destroys them 0.02 s apart with their
    /// explosion; 20 objects take about 0.4 s. The second null check is needed because an object
    /// can be destroyed elsewhere during a wait. Objects without Done_DestroyByContact are left
    /// alone, and objects spawned after the snapshot survive.
    /// </summary>
    IEnumerator CmdItemExecute()
    {
        GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject[] allEnemyBolts = GameObject.FindGameObjectsWithTag("EnemyBolt");


        var allE = allEnemies.Concat(allEnemyBolts).ToArray();

        foreach (GameObject enemy in allE)
        {
            if (enemy != null)
            {
                var destroyScript = enemy.GetComponent<Done_DestroyByContact>();

                if (destroyScript != null)
                {
                    var explosion = destroyScript.explosion;
                    yield return new WaitForSeconds(0.02f);
                    if (enemy != null)
                    {
                        if (explosion != null)
                        {
                            Instantiate(explosion, enemy.transform.position, enemy.transform.rotation);
                        }
                        Destroy(enemy);
                    }
                }
            }
        }
    }
    //CMD FROM SHOTBAR
    public void ItemExecute()
    {
        // Acts only when the player holds at least one tail item. It uses one, plays the first
        // special effect and starts the same sweep as KillAllEnemy.
        if (player == null)
        {
            return;
        }

        int tailItemSize = playerController.GetSizeTailItems();
        if (tailItemSize > 0)
        {
            GameObject itemEffect = playerController.itemEffectSpecial[0];
            Debug.Log("*** FX Executed");
            playerController.ExecuteTailItem();
            playerController.PlayEffect(itemEffect);
            StartCoroutine(CmdItemExecute());
        }
    }

    public void KillAllEnemy()
    {
        StartCoroutine(CmdItemExecute());
    }

    //this is for debugging purpose / will not be submitted to release
    public void CmdDebugging()
    {
        Debug.Log("#### BOLZ PP");
        // Triggers the Bolz award directly through ItemTrigger.
        itemTrigger.SetAwardBolzOn();
    }


}
