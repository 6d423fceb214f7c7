/*
 * Sets the rigidbody's forward velocity once at start. With the default speed of -5, the speed is
 * scaled by the wave number divided by 5, so wave 3 gives -3.
 */
using UnityEngine;

public class Done_Mover : MonoBehaviour
{
	public float speed=-5;
	private Done_GameController gameController;

	void Awake ()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<Done_GameController> ();
	} 
	void Start ()
	{
		if(speed == -5)
		{
			rigidbody.velocity = transform.forward * speed * gameController.wavenumber/5;
		}
		else
		{
			rigidbody.velocity = transform.forward * speed;
		}
	}
	void update()
	{

	}
	}
