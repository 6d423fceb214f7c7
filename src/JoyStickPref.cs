/*
 * At start, shows or hides this object from the saved "joy" preference, and hides it unless the
 * value is 1.
 */
using UnityEngine;

public class JoyStickPref : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("joy") == 1) {
			gameObject.SetActive (true);		
		} else {
			gameObject.SetActive (false);
		}
	}		
}
