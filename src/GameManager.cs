/*
 * Holds the game state and the player's saved progress. LoadPlayerData reads four PlayerPrefs
 * integers into playerInfo, and OnApplicationQuit writes the same four keys back. Lose and Win set
 * gameState, and Update checks the reward flags of the PlayerController beside it on every frame.
 */
using UnityEngine;

/// <summary>
/// Game state and saved progress, on the "GameManager" object beside PlayerController. The
/// on-screen joystick writes JoyPos.
/// </summary>
public class GameManager : MonoBehaviour {
	public enum GameState { Play, Win, Lose }

	private static GameManager _instance;
	public PlayerInfo playerInfo = new PlayerInfo();
	public Vector2 JoyPos;
	public GameState gameState;
	public GameObject screenGame;
	public GameObject screenLose;
	public GameObject bntGold;

	public static GameManager Instance {
		get {
			if (_instance == null) {
				// An existing GameManager is found first, and a new object is created only when
				// none is live; a destroyed instance compares equal to null, so it is looked up
				// again.
				_instance = FindObjectOfType<GameManager>();
				if (_instance == null) {
					var go = new GameObject("GameManager");
					_instance = go.AddComponent<GameManager>();
				}
			}
			return _instance;
		}
	}

	public void LoadPlayerData(){
		// A key that was never saved reads as 0, so a first run starts every field at zero.
		playerInfo.PLEVEL = PlayerPrefs.GetInt("PLEVEL");
		playerInfo.XP = PlayerPrefs.GetInt("XP");
		playerInfo.xpCurrency = PlayerPrefs.GetInt("xpCurrency");
		playerInfo.PENERGY = PlayerPrefs.GetInt("PENERGY");
	}

	void OnApplicationQuit(){
		PlayerPrefs.SetInt("PLEVEL", playerInfo.PLEVEL);
		PlayerPrefs.SetInt("XP", playerInfo.XP);
		PlayerPrefs.SetInt("xpCurrency", playerInfo.xpCurrency);
		PlayerPrefs.SetInt("PENERGY", playerInfo.PENERGY);
	}

	public void Lose(){
		gameState = GameState.Lose;
		screenGame.SetActive(false);
		screenLose.SetActive(true);
	}

	public void Win(){
		gameState = GameState.Win;
	}

	void Update(){
		// The gold button shows while a reward waits for AddGold, which hides it.
		PlayerController pc = GetComponent<PlayerController>();
		if (pc.isDew | pc.isNektar | pc.isExtraction) {
			bntGold.SetActive(true);
		}
	}
}

[System.Serializable]
public class PlayerInfo {
	public int PLEVEL;
	public int XP;
	public int xpCurrency;
	public int PENERGY;
}
