/*
 * Runs the lobby scene. It loads saved player info, shows the selected ship, keeps the Bolz labels
 * in step with PrefGameInfo, and charges the ship price when a locked ship is unlocked. StartGame
 * either unlocks the selected ship or keeps this object alive while loading scene 2, where
 * GameController reads the ship id, the health bar id and PrefGameInfo from it and calls its store
 * methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class GameControllerLobby : MonoBehaviour {
    public GameObject[] players;
    public GameObject[] playerButtons;
    public GameObject[] playerUpgrades;
    public GameObject WarningBolzUI;
    public GameObject canvasStore;
    public GameObject canvasFlashFX;

    /// <summary>
    /// Read by GameController when a game starts, to pick the ship model and the extra lives.
    /// </summary>
    public int currentPlayerID;
    public int currentPlayerHealthbarID;
    public AudioSource startBtnAudio;
    public Text startBtnText;
    public Text TxtBolzLobby;
    public Text TxtStoreCurrentBolz;
    public Text TxtWarningMyBolz;
    public Text TxtWarningItemPrice;
    private PrefGameInfo prefGameInfo;

    /// <summary>
    /// Set by the lobby GUI; decides whether the start button unlocks the ship or starts the game.
    /// </summary>
    private bool isCurrentPlayerLocked = false;
    /// <summary>
    /// When false, UpdateBolzLobby leaves the lobby label alone and only updates the store label.
    /// </summary>
    private bool isLobby = true;
    private GameObject playerImgCurrent;
    private AdsController adsController;

    /// <summary>
    /// Set by SetCurrentPlayerID. Ids 0 to 2 keep whatever price was last set, starting at 0.
    /// </summary>
    private int currentShipPrice = 0; 


    public void Start()
    {
        print(Screen.currentResolution);
        prefGameInfo = this.gameObject.GetComponent<PrefGameInfo>();
        prefGameInfo.LoadPlayerInfo();
        adsController = this.gameObject.GetComponent<AdsController>();
        startBtnText.text = "START";
        currentPlayerID = 0;

        //Hide all player models
        foreach (GameObject playerObject in players)
        {
            playerObject.SetActive(false);
        }
        //set player model
        players[currentPlayerID].SetActive(true);
        //Anable store pannel first and disable to required cutomization on init
        canvasStore.SetActive(true);
        canvasStore.SetActive(false);
        TxtStoreCurrentBolz.text = prefGameInfo.GetCurrentBolz().ToString();
        UpdateBolzLobby();

    }
    
    //Call from LOBBIES GUI
    public void SetIsCurrentPlayerLocked(bool isLocked)
    {
        isCurrentPlayerLocked = isLocked;
        if (isLocked)
        {
            startBtnText.text = "UNLOCK";
        }
        else
        {
            startBtnText.text = "START";
        }
    }

    void openInsufficientBolzWarningUI()
    {
        if (WarningBolzUI!=null)
        {
            WarningBolzUI.SetActive(true);
            int myBolz = prefGameInfo.GetCurrentBolz();
            TxtWarningMyBolz.text = myBolz.ToString();
            TxtWarningItemPrice.text = currentShipPrice.ToString();
            TxtStoreCurrentBolz.text = myBolz.ToString();
        }
    }

    /// <summary>
    /// Charges currentShipPrice, so the id only chooses which button to unlock. With too little
    /// Bolz it opens the warning and leaves the button locked; for example, 2500 Bolz against a
    /// price of 3000 shows the warning, and an equal amount is enough.
    /// </summary>
    public void UnlockPlayer(int id)
    {
        GUIPlayerSelectButton playerButtonScript = playerButtons[id].GetComponent<GUIPlayerSelectButton>();


        var isSufficient = isSufficientBolzCheck(currentShipPrice);

        if (!isSufficient) {
            Debug.Log("Insufficient bolz");
            openInsufficientBolzWarningUI();
            return;
        }
        
        else {
            updateBolzBuyItemLobby(currentShipPrice); 
        }

        playerButtonScript.IsLockedItem = false;
        playerButtonScript.UpdatePlayer();
    }

    bool loadConfirmUI()
    {
        
        return false;
    }

    public void StartGame()
    {
        startBtnAudio.Play();

        if (isCurrentPlayerLocked)
        {
            UnlockPlayer(currentPlayerID);
        }
        else
        {
            // Must come before the scene load, so this object, with its PrefGameInfo and
            // AdsController, is still present when GameController.Start looks it up by tag.
            DontDestroyOnLoad(this.gameObject);
            SceneManager.LoadScene(2);
            SetIsLobby(true);

            //Load ad normal
            Debug.Log("player ID: "+currentPlayerID);
                adsController.ShowAdNormal();
        }
    }

    //Android show ads
    public void ShowAds()
    {
        adsController.ShowAd();
    }

    public void OpenStoreUI()
    {
        canvasStore.SetActive(true);
        UpdateBolzLobby();
    }

    /// <summary>
    /// Resets timeScale to 1 because GameController pauses the game before opening the store.
    /// </summary>
    public void CloseStoreUI()
    {
        Time.timeScale = 1;
        canvasStore.SetActive(false);
    }

    /// <summary>
    /// Adds a signed amount through PrefGameInfo, then reloads the player info so later reads see
    /// the new total.
    /// </summary>
    void updateBolzValue(int num)
    {
        prefGameInfo.AddBolz(num);
        prefGameInfo.LoadPlayerInfo();
    }

    bool isSufficientBolzCheck(int priceToBuy)
    {
        int currentBolz = prefGameInfo.GetCurrentBolz();
        if (currentBolz < priceToBuy)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Negates the price, so 3000 becomes AddBolz(-3000).
    /// </summary>
    void updateBolzBuyItemLobby(int itemPrice)
    {
        updateBolzValue(itemPrice*-1);
        UpdateBolzLobby();
    }

    public void UpdateBolzLobby()
    {
        var myBolz = prefGameInfo.GetCurrentBolz();

        Debug.Log(myBolz);
        Debug.Log(TxtStoreCurrentBolz.text);
        Debug.Log(isLobby);

        if (isLobby)
        {
            TxtBolzLobby.text = myBolz.ToString();
        }
        
       TxtStoreCurrentBolz.text = myBolz.ToString();
       Debug.Log(TxtStoreCurrentBolz.text);
    }

    public void SetIsLobby(bool state)
    {
        isLobby = state;
    }

    public bool GetIsLobby()
    {
        return isLobby;
    }

    /// <summary>
    /// Resets saved Bolz and high score to 0, and the high score name and SetCurrentAships data to
    /// null.
    /// </summary>
    public void InitializeData()
    {
        prefGameInfo.SetCurrentBolz(0);
        prefGameInfo.SetCurrentHighScore(0);
        prefGameInfo.SetCurrentHighScoreName(null);
        prefGameInfo.SetCurrentAships(null);
    }

    /// <summary>
    /// Sets the unlock price: ship 3 costs 3000 and any id above 3 costs 2000.
    /// </summary>
    public void SetCurrentPlayerID(int playerID)
    {
        currentPlayerID = playerID;

        if (playerID==3) //Giant ship
        {
            currentShipPrice = 3000;
        }else if (playerID > 3) //others
        {
            currentShipPrice = 2000;
        }
    }

    public void SetCurrentPlayerHealthbarID(int playerHealthID)
    {
        currentPlayerHealthbarID = playerHealthID;
    }
}
