// One test a job of shared/jobs.md, then the rules they rest on: each starts the player afresh and types its commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests {
	StringWriter output = new StringWriter();

	public JobTests () {
		Console.SetOut(output);
		Player.Start();
	}

	static void Run (params string[] lines) {
		foreach(string line in lines){
			Player.Command(line);
		}
	}

	static T[] All<T> () where T : Object {
		return (T[])Object.FindObjectsOfType(typeof(T));
	}

	static GameObject Spawn (string prefab, Vector3 position) {
		return (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + prefab), position, Quaternion.identity);
	}

	static bool Live (string name) {
		return GameObject.Find(name) != null;
	}

	static GameState State {
		get { return CMeta.Instance.currentGameState; }
	}

	static bool Shown (string name) {
		return GameObject.Find(name).GetComponent<GUITexture>().enabled;
	}

	[Fact]
	public void LogoFlickersShowsArmsThenLoadsScene () {
		Run("wait 1.2");
		Assert.True(Shown("NoArms"));
		Run("wait 0.3");
		Assert.False(Shown("NoArms"));
		Run("wait 0.2");
		Assert.True(Shown("NoArms"));
		Assert.False(Shown("Logo"));
		Run("wait 0.9");
		Assert.False(Shown("NoArms"));
		Assert.True(Shown("Logo"));
		Run("wait 1");
		Assert.False(Live("Logo"));
		Assert.True(Live("Meta"));
	}

	[Fact]
	public void SceneOpensOnMainMenuWithDefaultGame () {
		Run("wait 4");
		Assert.Equal(GameState.MainMenu, State);
		foreach(string item in new[] {"NewGame", "SizeNum", "UpArrow", "DownArrow", "Help", "Credits"}){
			Assert.Equal("MainMenu(Clone)", GameObject.Find(item).transform.parent.gameObject.name);
		}
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Black").Length);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("White").Length);
	}

	[Fact]
	public void ArrowsChangeGameSizeShownBySizeNum () {
		Run("wait 4", "click UpArrow", "wait 0.1");
		Assert.Equal("3", GameObject.Find("SizeNum").GetComponent<GUIText>().text);
		Run("click DownArrow", "click DownArrow", "wait 0.1");
		Assert.Equal("1", GameObject.Find("SizeNum").GetComponent<GUIText>().text);
	}

	[Fact]
	public void GameSizeHoldsBetweenOneAndEight () {
		Run("wait 4");
		for(int i = 0; i < 9; i++){
			Run("click UpArrow");
		}
		Assert.Equal(8, CMeta.Instance.gameSize);
		for(int i = 0; i < 9; i++){
			Run("click DownArrow");
		}
		Assert.Equal(1, CMeta.Instance.gameSize);
	}

	[Fact]
	public void NewGamePlacesGameSizeHubsOfEachColour () {
		Run("wait 4", "click UpArrow", "click NewGame", "wait 0.1");
		Assert.Equal(GameState.InGame, State);
		Assert.False(Live("MainMenu(Clone)"));
		CHub[] hubs = All<CHub>();
		Assert.Equal(3, hubs.Count(hub => hub.tag == "Black"));
		Assert.Equal(3, hubs.Count(hub => hub.tag == "White"));
		Assert.All(hubs, hub => Assert.InRange(hub.transform.position.sqrMagnitude, 0, 3 * 250 * 250));
	}

	[Fact]
	public void HubsPutOutShipsOfTheirColourEveryThreeSeconds () {
		Run("wait 4");
		CShipControlAI[] before = All<CShipControlAI>(), ships;
		float start = Time.time;
		while((ships = All<CShipControlAI>().Except(before).ToArray()).Length == 0){
			Engine.Frame();
		}
		Assert.InRange(Time.time - start, 2.4f, 3.1f);
		before = All<CShipControlAI>();
		start = Time.time;
		while((ships = All<CShipControlAI>().Except(before).ToArray()).Length == 0){
			Engine.Frame();
		}
		Assert.Equal(3, Time.time - start, 1);
		Assert.Equal(4, ships.Length);
		foreach(CShipControlAI ship in ships){
			CHub hub = All<CHub>().Single(h => (h.transform.position - ship.transform.position).sqrMagnitude < 65);
			Vector3 offset = ship.transform.position - hub.transform.position;
			Assert.Equal(64, offset.sqrMagnitude, 2);
			Assert.Equal(0, Math.Round(Math.Atan2(offset.x, offset.z) * 180 / Math.PI, 2) % 60);
			Assert.Equal(hub.tag, ship.gameObject.tag);
		}
	}

	[Fact]
	public void AIShipTurnsToNearestEnemyAndFiresTwinBullets () {
		GameObject ship = Spawn("BlackShipAI", Vector3.zero);
		Spawn("WhiteHub", new Vector3(40, 0, 40));
		Spawn("WhiteHub", new Vector3(-60, 0, -60));
		Spawn("BlackHub", new Vector3(-20, 0, 20));
		Run("wait 0.25");
		Assert.Equal(2, All<CBullet>().Count(bullet => bullet.gameObject.tag == "Black"));
		Run("wait 0.5");
		Vector3 heading = ship.transform.rotation * Vector3.forward;
		Assert.True(heading.x > 0.05f && ship.transform.position.z > 1);
	}

	[Fact]
	public void AIShipTurnsToNewTargetAtOnceWhenItsTargetIsGone () {
		CShipControlAI ship = Spawn("BlackShipAI", Vector3.zero).GetComponent<CShipControlAI>();
		GameObject near = Spawn("WhiteHub", new Vector3(100, 0, 100));
		Spawn("WhiteHub", new Vector3(-150, 0, 150));
		Run("wait 0.1");
		Assert.True(ship.flyTowards().x > 0);
		Object.Destroy(near);
		Run("wait 0.1");
		Assert.True(ship.flyTowards().x < 0);
	}

	[Fact]
	public void BulletsShipsAndHubsAnswerHits () {
		GameObject bullet = Spawn("Bullet", Vector3.zero);
		Run("wait 0.25");
		Assert.Equal(37.5f, bullet.transform.position.z, 2);
		Run("wait 0.3");
		Assert.True(bullet == null);
		GameObject hub = Spawn("WhiteHub", new Vector3(0, 0, 100));
		Spawn("Bullet", new Vector3(0, 0, 90)).tag = "Black";
		GameObject ship = Spawn("WhiteShipAI", new Vector3(0, 50, 0));
		Spawn("Bullet", new Vector3(0, 50, -3));
		Run("wait 0.1");
		Assert.Equal("Black", hub.tag);
		Assert.Equal("Black", hub.GetComponent<CHub>().tag);
		Assert.Equal(0.17254902f, hub.transform.Find("cylinder65_cylinder65_auv").gameObject.renderer.material.color.r);
		Assert.True(ship == null && Live("ShipExplosion(Clone)") && Live("BulletExplosion(Clone)"));
		Assert.Empty(All<CBullet>());
		Run("wait 1");
		Assert.False(Live("ShipExplosion(Clone)") || Live("BulletExplosion(Clone)"));
	}

	[Fact]
	public void OverviewCameraTurnsWithRightButtonAndZoomsWithWheel () {
		Run("wait 4", "axis Mouse X 1", "axis Mouse Y 1", "wait 0.2");
		Transform camera = GameObject.Find("Camera").transform;
		Assert.Equal("(-20.0, 0.0, 0.0)", camera.position.ToString());
		Run("button 1 1", "wait 0.2", "button 1 0");
		Assert.NotEqual(-20, camera.position.x, 1);
		Assert.NotEqual(0, camera.position.y, 1);
		Run("axis Mouse ScrollWheel 0.1", "wait 1");
		Assert.Equal(-3, camera.localPosition.z, 3);
		Run("axis Mouse ScrollWheel -0.1", "wait 1");
		Assert.Equal(-50, camera.localPosition.z, 3);
	}

	[Fact]
	public void ClickingDarkHubInGameTakesShip () {
		Run("wait 4", "click NewGame", "wait 0.5", "click BlackHub(Clone)");
		Assert.False(Live("Overcam"));
		Vector3 offset = GameObject.Find("BlackShipPlayer(Clone)").transform.position - GameObject.Find("BlackHub(Clone)").transform.position;
		Assert.Equal(64, offset.sqrMagnitude, 2);
	}

	[Fact]
	public void ClickingWhiteHubOrHubBehindMenuTakesNoShip () {
		Run("wait 4", "click BlackHub(Clone)");
		Run("click NewGame", "wait 0.5", "click WhiteHub(Clone)");
		Assert.Empty(All<CShipControlPlayer>());
		Assert.True(Live("Overcam"));
	}

	[Fact]
	public void PlayerShipFliesFiresAndDies () {
		GameObject ship = Spawn("BlackShipPlayer", Vector3.zero);
		Run("axis Mouse ScrollWheel 1", "axis Mouse X 1", "wait 0.5");
		Assert.True(ship.transform.position.sqrMagnitude > 1);
		Assert.True((ship.transform.rotation * Vector3.forward).x > 0.05f);
		Run("axis Fire1 1", "wait 0.05");
		Assert.Equal(2, All<CBullet>().Count(bullet => bullet.gameObject.tag == "Black"));
		Run("axis Fire1 0", "wait 0.3");
		Spawn("Bullet", ship.transform.position + new Vector3(0, 0, -2)).tag = "White";
		Run("wait 0.05");
		Assert.True(ship.transform.Find("cube1_cube1_auv") == null && ship != null);
		Run("wait 2");
		Assert.True(ship == null && Live("Overcam(Clone)"));
	}

	[Fact]
	public void ThrottleHoldsBetweenZeroAndTopSpeed () {
		CShipControlPlayer ship = Spawn("BlackShipPlayer", Vector3.zero).GetComponent<CShipControlPlayer>();
		Run("axis Mouse ScrollWheel 1", "wait 0.5");
		Assert.Equal(0.2f, ship.throttle);
		Run("axis Mouse ScrollWheel 0", "axis Throttle -1", "axis OtherThrottle -1", "wait 2");
		Assert.Equal(0, ship.throttle);
	}

	[Fact]
	public void BlackWinsWhenNothingWhiteIsLeft () {
		Run("wait 4", "click NewGame", "wait 0.1");
		foreach(GameObject white in GameObject.FindGameObjectsWithTag("White")){
			Object.Destroy(white);
		}
		Run("wait 5");
		Assert.True(Live("WinnerIsBlack(Clone)"));
		Assert.False(Live("WinnerIsWhite(Clone)"));
	}

	[Fact]
	public void HelpShowsTextInPlaceOfMenuUntilEscape () {
		Run("wait 4", "click Help", "wait 0.1");
		Assert.False(Live("MainMenu(Clone)"));
		Assert.StartsWith("--- FALLEN VEGA HELP ---", GUI.labels.Single().text);
		Run("key escape", "wait 0.1");
		Assert.True(Live("MainMenu(Clone)") && !Live("HelpText(Clone)"));
		Assert.Empty(GUI.labels);
	}

	[Fact]
	public void CreditsFadeInThenEscapeReturnsToMenu () {
		Run("wait 4", "click Credits", "wait 2.5");
		Assert.True(Live("CreditsText") && !Live("HubSpawn"));
		Assert.StartsWith("--- CREDITS ---", GUI.labels.Single().text);
		Assert.Equal(0.5f, GUI.labels.Single().alpha, 1);
		Run("key escape", "wait 0.1");
		Assert.Equal(GameState.MainMenu, State);
		Assert.True(Live("MainMenu(Clone)") && Live("HubSpawn") && !Live("CreditsText"));
	}

	[Fact]
	public void EscapeLeavesGameForMenuThenQuits () {
		Run("wait 4", "click NewGame", "wait 0.5");
		CHub[] hubs = All<CHub>();
		Run("key escape", "wait 0.1");
		Assert.Equal(GameState.MainMenu, State);
		Assert.True(Live("MainMenu(Clone)") && hubs.All(hub => hub == null));
		Assert.False(Application.quit);
		Run("key escape", "wait 0.1");
		Assert.True(Application.quit);
	}

	[Fact]
	public void MusicPlaysForMenuGameAndCredits () {
		Run("wait 4", "click NewGame", "wait 60", "key escape", "wait 0.1", "click Credits", "wait 60");
		string[] played = output.ToString().Split('\n').Where(line => line.StartsWith("play ")).ToArray();
		Assert.Equal(3, played.Length);
		Assert.Equal("play 12_Alive", played[0]);
		Assert.True(string.CompareOrdinal(played[1], "play 12") < 0);
		Assert.Equal("play 14_Credits", played[2]);
	}

	[Fact]
	public void PlayerSaysWhatItCannotReadAndGoesOn () {
		Run("click Nowhere", "jump", "wait soon", "wait 4");
		Assert.Equal(new[] {"no live object named Nowhere", "cannot read: jump", "cannot read: wait soon"}, output.ToString().Split('\n').Take(3));
		Assert.True(Live("MainMenu(Clone)"));
	}
}
