/*
 * xUnit tests that drive the host's level through Feed and Play and then check labels, moving
 * bodies, time scale, prefs and the ship. The constructor resets the time scale and the two prefs,
 * rebuilds the level and clears input with an empty line played for no frames. The scene is
 * cleared by that rebuild, while Time.time and pending coroutines are static and carry over from
 * earlier tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Example;

public class GameTests
{
	public GameTests ()
	{
		Time.timeScale = 1; PlayerPrefs.SetInt ("joy", 0); PlayerPrefs.SetFloat ("highscore", 0);
		Application.load = Load; Application.LoadLevel (0); Feed ("", 0);
	}

	[Fact]
	public void Waves ()
	{
		// 4.1 s is 205 frames.
		Play (4.1f);
		Assert.Equal ("Wave Number: 2", game.uilabelRestart.text);
		Assert.Equal (new[] { -1f, -1, -1, -2, -2 }, Movers.Select (r => r.velocity.z));
		Assert.All (Movers, r => Assert.True (System.Math.Abs (r.position.x) <= 5 && r.position.z > 14));
	}

	[Fact]
	public void HighScore ()
	{
		// Scores 10, restarts and scores 5, and the label must still show 10 as the high score.
		Play (0.1f); Feed ("hit=10 Restart", 0.1f); Feed ("hit=5", 0);
		Assert.Equal ("Score: 5\nHigh Score: 10", game.uilabelScore.text);
	}

	[Fact]
	public void GameOver ()
	{
		Play (0.1f); Feed ("die", 3);
		Assert.Equal ("Wave Number: 1Game Over!", game.uilabelRestart.text + game.uilabelGameOver.text);
		Play (1); Assert.Equal ("Tap for Restart", game.uilabelRestart.text);
		// esc and then fire after game over must leave time running and the game-over label empty.
		Feed ("esc"); Feed ("fire", 0.1f); Assert.Equal ((1, ""), (Time.timeScale, game.uilabelGameOver.text));
	}

	[Fact]
	public void Pause ()
	{
		Feed ("esc"); Feed ("h=1");
		Assert.True (Time.timeScale == 0 && game.menu.activeInHierarchy && AdvertisementHandler.shown && ship.velocity.x == 0);
		Feed ("Resume h=1");
		Assert.False (game.menu.activeInHierarchy || AdvertisementHandler.shown || ship.position.x < 1);
		// Restart and Exit come in one line played for zero frames.
		Feed ("esc"); Feed ("Restart Exit", 0);
		Assert.True (Time.timeScale == 1 && !game.menu.activeInHierarchy && Application.quit);
	}

	[Fact]
	public void Ship ()
	{
		Feed ("h=-1", 1);
		Assert.Equal ((-10, 40f), (ship.velocity.x, ship.rotation.eulerAngles.z));
		Feed ("tilt=0.5", 0.02f);
		Assert.Equal ((-4.8f, 10f), (ship.position.x, ship.velocity.x));
		Feed ("toggle h=1 tilt=1 joy=0,-1", 0.02f);
		Assert.Equal ((0, -10f), (ship.velocity.x, ship.velocity.z));
	}

	[Fact]
	public void Fire ()
	{
		Feed ("fire");
		Assert.Equal (new[] { 20f, 20 }, Movers.Select (r => r.velocity.z));
		Feed ("", 1.5f);
		Assert.DoesNotContain (Movers, r => r.velocity.z == 20);
	}

	[Fact]
	public void Boundary ()
	{
		var top = new GameObject ();
		var child = new GameObject { transform = { parent = top.transform } };
		boundary.SendMessage ("OnTriggerExit", child.Add (new Collider ()));
		Assert.DoesNotContain (top, GameObject.scene);
	}

	[Fact]
	public void JoystickToggle ()
	{
		// The joy pref set by the toggle must outlast a reload and show the joystick.
		Play (0.1f); Feed ("toggle", 0); Application.LoadLevel (0); Play (0.1f);
		Assert.True (stick.gameObject.activeInHierarchy && PlayerPrefs.GetInt ("joy") == 1);
		Feed ("toggle", 0);
		Assert.False (stick.gameObject.activeInHierarchy || PlayerPrefs.GetInt ("joy") == 1);
	}
}
