/*
 * Handles the pause menu opened by Escape. Resume restores time scale, hides the menu, re-enables
 * the player and hides ads, while Restart reloads the level at normal speed.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public GameObject pause;
	private Done_PlayerController player;
	
		
	void Awake() { 
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Done_PlayerController>();
	} 
	
	void Resume ()
	{
		Time.timeScale = 1f;
		pause.SetActive (false);
		player.enabled = true;
		AdvertisementHandler.HideAds();
	}
	
	void Exit ()
	{
		Application.Quit ();
	}
	
	void Restart ()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}
}
