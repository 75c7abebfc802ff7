/*
 * Handles the store buttons: one plays a sound and shows an ad through AdsController, the other
 * starts an in-app purchase of a consumable, and buyBolzCmd credits the earned Bolz. Start must
 * run first, since it finds the lobby controller by tag and takes the IAPManager and PrefGameInfo
 * components from that same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreButtonController : MonoBehaviour {

  public Text textStoreCurrentBolz;
  private PrefGameInfo prefGameInfo;
  private GameControllerLobby gameControllerLobby;
  private GameController gameController;
  private int currentBolz;
  private IAPManager iapManager;
  private AdsController adsController;
  

  // Use this for initialization
  void Start () {
    // IAP get the instance of the IAP manager

    GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameControllerLobby");
    gameControllerLobby = gameControllerObject.GetComponent<GameControllerLobby>();
    iapManager = gameControllerLobby.GetComponent<IAPManager>();
    prefGameInfo = gameControllerLobby.GetComponent<PrefGameInfo>();

  }

  // Call this function when the user purchases Bolz
  public void buyBolzCmd(int num)
  {
    // Adds to the stored count, then reloads player info so that GetCurrentBolz below returns the
    // new total for both the in-game and lobby displays.
    prefGameInfo.AddBolz(num);
    prefGameInfo.LoadPlayerInfo();
    SetBolzTextIngame(prefGameInfo.GetCurrentBolz());
    gameControllerLobby.UpdateBolzLobby();
  }

  private void playBtnSound()
  {
    gameObject.GetComponent<AudioSource>().Play();
  }

  public void BuyBolz100()
  {
    // Apply the ADS to get 100 bolzs
    adsController = gameObject.GetComponent<AdsController>();
    playBtnSound();
    adsController.ShowAdBolz();

  }

  public void BuyBolz1000()
  {
    // Purchase from store 1000 Bolzs, Using IAPManager since it is a consumable product
    playBtnSound();
    iapManager.BuyConsumable();
  }

  private void SetBolzTextIngame(int num)
  {
	  // Now tell GameController how much Bolz is obtained; if not playing, do nothing
	  GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
     // FindGameObjectWithTag gives null when no active object has the tag, so outside a game only
     // the lobby is updated.
     if (gameControllerObject != null)
    {
      gameController = gameControllerObject.GetComponent<GameController>();
      gameController.SetCurrentBolz(num);
    }
  }
}
