/*
 * Each physics step, moves the ship from the on-screen joystick if it is active, otherwise from
 * the keyboard axes, otherwise from the accelerometer. It then clamps the position to the boundary
 * with y fixed at zero and rolls the ship by its x velocity. Update fires shots no more often than
 * fireRate allows.
 */
using UnityEngine;

public class Done_PlayerController : MonoBehaviour
{
	public float speed;
	public float tilt;
	public Done_Boundary boundary;
	public Joystick joystick;

	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;

	private float nextFire;

	void Update ()
	{	
		if (Input.GetButton("Fire1") && Time.time > nextFire) 
		{
			// The next shot is allowed only once Time.time passes this point, fireRate seconds
			// ahead.
			nextFire = Time.time + fireRate;
			Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
			audio.Play ();
		}
	}

	void FixedUpdate()
	{
		float moveHorizontal;
		float moveVertical;
		
		moveHorizontal = Input.GetAxis ("Horizontal");
		moveVertical = Input.GetAxis ("Vertical");
		if (joystick.gameObject.activeInHierarchy)
		{
			moveHorizontal = joystick.position.x;
			moveVertical = joystick.position.y;
			
			rigidbody.velocity = new Vector3 (moveHorizontal, 0.0f, moveVertical) * speed;
		}
		else if (moveHorizontal != 0f || moveVertical != 0f)
		{
			rigidbody.velocity = new Vector3 (moveHorizontal, 0.0f, moveVertical) * speed;
		}
		else
		{
			// This branch also runs whenever the keys are idle, so a level device leaves the ship
			// at rest.
			Vector3 movement = new Vector3 (Input.acceleration.x * 2.0f, 0.0f, 0.0f);
			rigidbody.velocity = movement * speed;
		}
		
		rigidbody.position = new Vector3 
			(
			Mathf.Clamp (rigidbody.position.x, boundary.xMin, boundary.xMax), 
			0.0f, 
			Mathf.Clamp (rigidbody.position.z, boundary.zMin, boundary.zMax)
			);
		
		// The roll is x velocity times -tilt, so faster sideways motion banks the ship further.
		rigidbody.rotation = Quaternion.Euler(0.0f, 0.0f, rigidbody.velocity.x * -tilt);
	}
		
	}
