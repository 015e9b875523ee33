/*
 * Loads the soundtrack into a list and plays it back forever from a coroutine, choosing each track
 * by CMeta's wanted state at the moment the previous track ends. PlayClipAtPoint plays each clip
 * at the world origin, and the coroutine then waits for the clip's length, so a state change only
 * changes the music at the next track.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CMusic : MonoBehaviour {

	List<AudioClip> musics;
	CMeta meta;
	public int gameSize = 2;

	// Use this for initialization
	void Start () {
		meta = (CMeta)FindObjectOfType(typeof(CMeta));
		musics = new List<AudioClip>();
		musics.Add((AudioClip)(Resources.Load("Music/01_Fallen_Vega_Theme")));
		musics.Add((AudioClip)(Resources.Load("Music/02_Floating")));
		musics.Add((AudioClip)(Resources.Load("Music/03_Fleet_Theme")));
		musics.Add((AudioClip)(Resources.Load("Music/04_Call_To_War")));
		musics.Add((AudioClip)(Resources.Load("Music/05_Sorrow")));
		musics.Add((AudioClip)(Resources.Load("Music/06_Dogfight")));
		musics.Add((AudioClip)(Resources.Load("Music/07_Around")));
		musics.Add((AudioClip)(Resources.Load("Music/08_Low_Flute")));
		musics.Add((AudioClip)(Resources.Load("Music/09_The_Event")));
		musics.Add((AudioClip)(Resources.Load("Music/10_Heart_Of_Stone")));
		musics.Add((AudioClip)(Resources.Load("Music/11_Bridge")));
		// The list order is not the filename order: index 11 holds the reprise, index 12 the
		// twelfth track and index 13 the credits track, and PlayMusics picks by these indices.
		musics.Add((AudioClip)(Resources.Load("Music/13_Fleet_Theme_Reprise")));
		musics.Add((AudioClip)(Resources.Load("Music/12_Alive")));
		musics.Add((AudioClip)(Resources.Load("Music/14_Credits")));

		StartCoroutine(PlayMusics());
	}

	IEnumerator PlayMusics() {
		while (true) {
			int tracknum;

			// Credits play index 13 and the main menu index 12; any other state takes a random
			// index from 0 to 10, since the integer Random.Range excludes its upper bound.
			if(meta.wantedGameState == GameState.Credits){
				tracknum = 13;
			}else if(meta.wantedGameState == GameState.MainMenu){
				tracknum = 12; 
			} else {
				tracknum = Random.Range(0, 11);
			}
			AudioSource.PlayClipAtPoint(musics[tracknum], Vector3.zero);
			yield return new WaitForSeconds(musics[tracknum].length);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}


}
