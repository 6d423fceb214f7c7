/*
 * Ties a UI toggle to the joystick object. On start it restores the saved "joy" preference, and
 * each change shows or hides the joystick and saves 1 or 0. The change handler is removed on
 * destroy.
 */
using UnityEngine;

public class JoyStickControl : MonoBehaviour {
	
	public GameObject joystick;	
	private UIToggle joy;

	void Start ()
	{
		joy = gameObject.GetComponent<UIToggle>();
		EventDelegate.Add(joy.onChange, ToggleChange);
		if (PlayerPrefs.GetInt("joy")==1) {
			joy.value=true;
		}
		else{
			joy.value=false;
		}
	}
	void Update () 
	{
	
	}

	void OnDestroy()
	{
		EventDelegate.Remove(joy.onChange, ToggleChange);
	}

	void ToggleChange ()
	{
		if (joy.value) {
			joystick.SetActive(joy.value);
			PlayerPrefs.SetInt("joy",1);
		}
		else
		{	joystick.SetActive(joy.value);
			PlayerPrefs.SetInt("joy",0);
		}
	}
}
