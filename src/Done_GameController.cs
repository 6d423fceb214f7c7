/*
 * Runs the game loop. A coroutine spawns waves of random hazards and counts waves. Once game over
 * is flagged, it stops and enables restart. Update pauses on Escape by setting time scale to zero,
 * showing the menu and disabling player movement, and it reloads the level on Fire1 once restart
 * is set. AddScore and UpdateScore keep the score and save a high score in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class Done_GameController : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;
	public int hazardCount;
	public float spawnWait;
	public float startWait;
	public float waveWait;
	public float wavenumber = 1;
	public UILabel uilabelRestart;
	public UILabel uilabelGameOver;
	public UILabel uilabelScore;
	public GameObject menu;
	Done_PlayerController playermovement;

	private bool gameOver;
	private bool restart;
	private float score;
	/// <summary>
	/// Holds 2000000 minus the total added so far, and AddScore derives the score from it.
	/// </summary>
	private float scorehelper = 2000000;

	void Start ()
	{
		playermovement = GameObject.FindGameObjectWithTag("Player").GetComponent<Done_PlayerController>();
		uilabelGameOver.text = string.Empty;
		gameOver = false;
		restart = false;
		uilabelRestart.text = "Wave Number: " + wavenumber;
		score = 0;
		UpdateScore ();
		StartCoroutine (SpawnWaves ());
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 0f;
			AdvertisementHandler.ShowAds();
			menu.SetActive (true);
			playermovement.enabled = false;
		}
		
		if (restart)
		{
			if (Input.GetButton ("Fire1"))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}

	IEnumerator SpawnWaves ()
	{
		yield return new WaitForSeconds (startWait);
		while (true)
		{
			for (int i = 0; i < hazardCount; i++)
			{
				GameObject hazard = hazards [Random.Range(0, hazards.Length)];
				Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate (hazard, spawnPosition, spawnRotation);
				
				yield return new WaitForSeconds (spawnWait);
			}
			yield return new WaitForSeconds (waveWait);
			// The wave is counted before the game-over check. Done_Mover reads this value to scale
			// hazard speed.
			wavenumber= wavenumber +1;
			if (gameOver)
			{
				uilabelRestart.text = "Tap for Restart";
				restart = true;
				// Ending the coroutine here means spawning stops only after the current wave
				// finishes.
				break;
			}
			uilabelRestart.text = "Wave Number: " + wavenumber;
		}
	}

	public void AddScore (int newScoreValue)
	{
		score += newScoreValue;
		scorehelper -= newScoreValue;
		// The score is reset to 2000000 minus scorehelper whenever the two disagree. For example,
		// after adding 50 and then 20, scorehelper is 1999930, which gives 70.
		if (2000000.0f - scorehelper != score){
			score = 2000000.0f - scorehelper;
		}
		UpdateScore ();
	}

	void UpdateScore ()
	{
		uilabelScore.text = "Score: "+score + "\nHigh Score: "+PlayerPrefs.GetFloat("highscore");
		// With no saved key, GetFloat returns 0, so the first score, even 0, is stored as the high
		// score.
		if (PlayerPrefs.GetFloat("highscore")<=score) {
			PlayerPrefs.SetFloat("highscore",score);
			uilabelScore.text = "Score: "+score + "\nHigh Score: "+PlayerPrefs.GetFloat("highscore");
		}
	}

	public void GameOver ()
	{

		uilabelGameOver.text = "Game Over!";
		gameOver = true;
	}

}
