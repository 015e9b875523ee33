/*
 * Runs the game's screens and win check from one object that survives level loads. Menu scripts
 * and hubs call its public methods, which only set wantedGameState (and sometimes load a level);
 * the next Update sees the difference and FixGameState clears whatever screen objects exist,
 * creates the prefab for the new state and then commits currentGameState. Escape goes back
 * according to the committed state. While in game, it checks every five seconds whether one colour
 * has no tagged objects left and shows the winner prefab for the other.
 */
using UnityEngine;

public enum GameState {Logo, MainMenu, InGame, Halp, Credits};

public class CMeta : MonoBehaviour {

	public GameState currentGameState;
	public GameState wantedGameState;
	CHub[] hubs;

	float timeSinceWinCheck;

	public int gameSize = 2;

	/// <summary>
	/// Any second CMeta that wakes later destroys its own GameObject, so the first one, kept alive
	/// by DontDestroyOnLoad, stays the single instance across level loads.
	/// </summary>
	static CMeta instance = null;
	public static CMeta Instance {
		get { return instance; }
	}

	void Awake() {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		
		DontDestroyOnLoad(this.gameObject);

		currentGameState = GameState.Logo;
		wantedGameState = GameState.MainMenu;
		// Starting in Logo while wanting MainMenu makes the first Update build the main menu.
		timeSinceWinCheck = 1f;
	}

	void Update () {
		if(currentGameState != wantedGameState){
			FixGameState();
		}

		if(Input.GetKeyDown("escape")){
			Escape();
		}

		if(currentGameState == GameState.InGame){
			timeSinceWinCheck += Time.deltaTime;
			// FindGameObjectsWithTag counts every object with the colour tag, including hubs,
			// ships and bullets, so a side wins only when all of them are gone.
			if (timeSinceWinCheck > 5f){
				timeSinceWinCheck = 0;
				GameObject[] whites = GameObject.FindGameObjectsWithTag("White");
				if(whites.Length == 0){ 
					Instantiate(Resources.Load("Prefabs/WinnerIsBlack"));
					// Setting the timer to minus one hundred million seconds puts off any further
					// check for the rest of the session, until NewGame resets it to zero.
					timeSinceWinCheck = -100000000;
				}
				GameObject[] blacks = GameObject.FindGameObjectsWithTag("Black");
				if(blacks.Length == 0){ 
					Instantiate(Resources.Load("Prefabs/WinnerIsWhite"));
					timeSinceWinCheck = -100000000;
				}
			}
		}
	}

	/// <summary>
	/// The timer is reset to 0 so the first win check comes five seconds into the new game.
	/// </summary>
	public void NewGame(){
		Application.LoadLevel("scene");
		wantedGameState = GameState.InGame;
		timeSinceWinCheck = 0;
	}

	public void IncreaseGameSize(){
		// Keeps gameSize between 1 and 8; starting at 2, eight presses of the up arrow leave it at
		// 8.
		if(gameSize < 8){
			gameSize++;
		}
	}

	public void DecreaseGameSize(){
		if(gameSize > 1){
			gameSize--;
		}
	}

	public void Halp(){
		wantedGameState = GameState.Halp;
	}

	public void Credits() {
		Application.LoadLevel("credits");
		wantedGameState = GameState.Credits;
	}

	public void HubClicked(CHub hub){
		if(currentGameState == GameState.InGame){
			// The overview camera can be the scene's own object or a clone made when the player's
			// ship dies, so both names are tried; if neither exists a player ship is already
			// flying and the click is ignored.
			GameObject camera = GameObject.Find("Overcam");
			if(camera == null){
				camera = GameObject.Find("Overcam(Clone)");
				if(camera == null){
					return;
				}
			}
			Destroy(camera);
			hub.spawnPlayer();
		}
	}

	void Escape() {
		Debug.Log(currentGameState);
		switch(currentGameState){
		case GameState.MainMenu:
			Application.Quit();
			break;
		case GameState.InGame:
			Application.LoadLevel("scene");
			wantedGameState = GameState.MainMenu;
			break;
		case GameState.Halp:
			wantedGameState = GameState.MainMenu;
			break;
		case GameState.Credits:
			Application.LoadLevel("scene");
			wantedGameState = GameState.MainMenu;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Objects are looked up by their scene names and by their "(Clone)" names because prefabs
	/// created with Instantiate get that suffix.
	/// </summary>
	void FixGameState() {
		Debug.Log(wantedGameState);
		//destroy things that are on the screen
		//destroy mainmenu
		GameObject gameobject = GameObject.Find("MainMenu");
		if (gameobject != null)
			Destroy(gameobject);
		gameobject = GameObject.Find("MainMenu(Clone)");
		if (gameobject != null)
			Destroy(gameobject);
		gameobject = GameObject.Find("HelpText");
		if (gameobject != null)
			Destroy(gameobject);
		gameobject = GameObject.Find("HelpText(Clone)");
		if (gameobject != null)
			Destroy(gameobject);
		gameobject = GameObject.Find("WinnerIsWhite");
		if (gameobject != null)
			Destroy(gameobject);
		gameobject = GameObject.Find("WinnerIsWhite(Clone)");
		if (gameobject != null)
			Destroy(gameobject);
		gameobject = GameObject.Find("WinnerIsBlack");
		if (gameobject != null)
			Destroy(gameobject);
		gameobject = GameObject.Find("WinnerIsBlack(Clone)");
		if (gameobject != null)
			Destroy(gameobject);


		if(wantedGameState == GameState.MainMenu){
			Instantiate(Resources.Load("Prefabs/MainMenu"));
		} else if(wantedGameState == GameState.Halp){
			Instantiate(Resources.Load("Prefabs/HelpText"));
		} else if(wantedGameState == GameState.Halp){
			hubs = (CHub[])FindObjectsOfType(typeof(CHub));
		}

		// The state is committed last, so Update stops calling this method until a new state is
		// wanted.
		currentGameState = wantedGameState;
	}


}
