using UnityEngine;

//LOBBIES GUI : ship select button
public class GUIPlayerSelectButton : MonoBehaviour
{
	public int playerID;
	public int playerHealthbarID;
	public bool IsLockedItem;

	//OnClick, and after an unlock in GameControllerLobby
	public void UpdatePlayer()
	{
		GameObject gameControllerLobbyObject = GameObject.FindGameObjectWithTag("GameControllerLobby");
		GameControllerLobby gameControllerLobby = gameControllerLobbyObject.GetComponent<GameControllerLobby>();

		gameControllerLobby.SetCurrentPlayerID(playerID);
		gameControllerLobby.SetCurrentPlayerHealthbarID(playerHealthbarID);
		gameControllerLobby.SetIsCurrentPlayerLocked(IsLockedItem);

		//show the selected player model
		foreach (GameObject playerObject in gameControllerLobby.players)
		{
			playerObject.SetActive(false);
		}
		gameControllerLobby.players[playerID].SetActive(true);
	}
}
