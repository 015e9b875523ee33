// The player: does the Unity player's part for Fallen Vega. It holds the levels, prefabs and music clips that the
// scripts load, in code (standing in for the Unity scenes, prefabs and art), loads "logo" and runs frames on typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player {

	static void Main () {
		Start();
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null){
			Command(line);
		}
	}

	// A fresh start: the levels, prefabs and clips, and the first level.
	public static void Start () {
		Engine.Reset();
		foreach(string track in "01_Fallen_Vega_Theme 02_Floating 03_Fleet_Theme 04_Call_To_War 05_Sorrow 06_Dogfight 07_Around 08_Low_Flute 09_The_Event 10_Heart_Of_Stone 11_Bridge 12_Alive 13_Fleet_Theme_Reprise 14_Credits".Split(' ')){
			AudioClip clip = new AudioClip();
			clip.name = track;
			clip.length = 60;
			Resources.assets["Music/" + track] = clip;
		}

		Prefab(Make("MainMenu", typeof(CMainMenu), Make("NewGame", typeof(C2NewGame)), Make("SizeNum", typeof(C3aSizeNum), typeof(GUIText)),
			Make("UpArrow", typeof(C3bUpArrow)), Make("DownArrow", typeof(C3cDownArrow)), Make("Help", typeof(C4Help)), Make("Credits", typeof(C5Credits))));
		Prefab(Make("HelpText", typeof(CHelpText)));
		foreach(string colour in new[] {"Black", "White"}){
			float shade = colour == "Black" ? 0.17254902f : 0.9098039f;
			GameObject top = Make("cylinder65_cylinder65_auv", typeof(Renderer));
			top.renderer.material.color = new Color(shade, shade, shade, 1);
			Prefab(Make(colour + "Hub", typeof(CHub), top), colour, 4);
			Prefab(Make(colour + "ShipAI", typeof(CShipControlAI)), colour, 1.5f);
			Prefab(Make(colour + "ShipPlayer", typeof(CShipControlPlayer), Make("cube1_cube1_auv")), colour, 1.5f);
		}
		Prefab(Make("Bullet", typeof(CBullet)), "Untagged", 0.2f);
		GameObject camera = Make("Camera", typeof(CamZoom));
		camera.transform.localPosition = new Vector3(0, 0, -20);
		GameObject overcam = Prefab(Make("Overcam", typeof(CamThetaScript), Make("Phi", typeof(CamPhiScript), camera)));
		foreach(string blank in new[] {"BulletExplosion", "ShipExplosion", "WinnerIsBlack", "WinnerIsWhite"}){
			Prefab(Make(blank));
		}

		Application.levels["logo"] = new[] {Make("Logo", typeof(GUITexture), typeof(Arms)), Make("NoArms", typeof(GUITexture), typeof(NoArms))};
		Application.levels["scene"] = new[] {Make("Meta", typeof(CMeta), typeof(CMusic)), Make("HubSpawn", typeof(CHubSpawn)), overcam};
		Application.levels["credits"] = new[] {Make("CreditsText", typeof(CreditsFade))};
		Application.LoadLevel("logo");
		Engine.Frame();
	}

	// A GameObject with these components (types) and children (GameObjects).
	static GameObject Make (string name, params object[] parts) {
		GameObject go = new GameObject(name);
		foreach(object part in parts){
			if(part is Type){
				go.AddComponent((Type)part);
			} else {
				((GameObject)part).transform.SetParent(go.transform);
			}
		}
		return go;
	}

	static GameObject Prefab (GameObject go, string tag = "Untagged", float radius = 0) {
		go.tag = tag;
		if(radius > 0){
			go.AddComponent<SphereCollider>().radius = radius;
		}
		Resources.assets["Prefabs/" + go.name] = go;
		return go;
	}

	public static void Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0){
			return;
		}
		string name = string.Join(" ", words.Skip(1)), axis = string.Join(" ", words.Skip(1).SkipLast(1)), value = words.Last();
		try {
			switch(words[0]){
			case "wait":
				for(int frames = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) / Time.deltaTime); frames > 0 && !Application.quit; frames--){
					Engine.Frame();
				}
				break;
			case "click":
				GameObject go = GameObject.Find(name);
				if(go == null){
					Console.WriteLine("no live object named " + name);
				} else {
					go.SendMessage("OnMouseDown");
				}
				break;
			case "key":
				Input.keys.Add(name);
				break;
			case "axis":
				Input.axes[axis] = float.Parse(value, CultureInfo.InvariantCulture);
				break;
			case "button":
				if(value == "1"){
					Input.buttons.Add(int.Parse(axis));
				} else {
					Input.buttons.Remove(int.Parse(axis));
				}
				break;
			case "show":
				Show();
				break;
			default:
				throw new FormatException();
			}
		} catch(FormatException){
			Console.WriteLine("cannot read: " + line);
		}
	}

	// A line for each live GameObject, then the labels drawn in the last frame.
	static void Show () {
		foreach(GameObject go in Object.FindObjectsOfType(typeof(GameObject))){
			GUIText text = go.GetComponent<GUIText>();
			GUITexture texture = go.GetComponent<GUITexture>();
			Console.WriteLine(go.name + " " + go.tag + " " + go.transform.position + (text != null ? " text " + text.text : "")
				+ (texture != null ? (texture.enabled ? " on" : " off") : "") + (go.renderer != null ? " " + go.renderer.material.color : ""));
		}
		foreach(var label in GUI.labels){
			Console.WriteLine("label " + label.alpha.ToString("F2", CultureInfo.InvariantCulture) + " " + label.text);
		}
	}
}
