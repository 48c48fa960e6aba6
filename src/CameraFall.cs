/*
 * Eases the camera toward the player by a fixed fraction each frame, so its speed depends on frame
 * rate. X follows the player only beyond ±9.8 and otherwise returns to 0. Y follows only after
 * timer runs out, and movement keys switch it to a gentler offset through slowtimer.
 */
using UnityEngine;



public class CameraFall : MonoBehaviour {
	
	public int timer;
	public int slowtimer;
	public GameObject player;

	// Use this for initialization
	public void Start () {
		timer = 160;
		slowtimer = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		if (player.transform.position.x < -9.8f || player.transform.position.x > 9.8f) {
			// Each frame the camera covers 1% of the gap: with the camera at x 0 and the player at
			// x 12, it moves 0.12.
			float xMovement = transform.position.x + (player.transform.position.x - transform.position.x) * 0.01f;
			Vector3 position = transform.position;
			position.x = xMovement;
			transform.position = position;
		}
		else {
			float xMovement = transform.position.x + (0 - transform.position.x) * 0.01f;
			Vector3 position = transform.position;
			position.x = xMovement;
			transform.position = position;			
		}


		
		if (timer < 0) {
			// slowtimer goes negative 10 frames after the last held W/S or pressed A/D.
			if (slowtimer < 0) {
				float yMovement = transform.position.y + (player.transform.position.y - 3 - transform.position.y) * 0.01f;
				Vector3 position = transform.position;
				position.y = yMovement;
				transform.position = position;
			}
			
			else {
				float yMovement = transform.position.y + (player.transform.position.y - 2 - transform.position.y) * 0.008f;
				Vector3 position = transform.position;
				position.y = yMovement;
				transform.position = position;
			}
		}

		if (Input.GetKey("w")) {
			slowtimer = 10;
		}
		if (Input.GetKey("s")) {
			slowtimer = 10;			
		}
		
		if (Input.GetKeyDown("a")) {
			slowtimer = 10;			
		}
		
		if (Input.GetKeyDown("d")) {
			slowtimer = 10;			
		}		

		timer--;
		slowtimer--;
	}
}
