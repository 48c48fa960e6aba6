/*
 * Moves the player each frame with a constant downward drift, W/S and A/D translations in local
 * space, and tilts driven by key state. Collisions, checked by tag, either reload the level,
 * collect food, or load nextRoom.
 */
using UnityEngine;

public class Control : MonoBehaviour {
	
	public int score;
	public string nextRoom;

	public void Start () {
		
	}
	
	public void Update () {
		
		
		
		transform.Translate(0, -0.025f, 0);
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		

		
		if (Input.GetKey("w")){
            transform.Translate (0, 0.015f ,0);
		}
		
		if (Input.GetKey("s")){	
			transform.Translate (0, -0.020f, 0);
		}
		
		if (Input.GetKey("a")){
            transform.Translate (-0.04f, -0.02f, 0);
			transform.Rotate(Vector3.forward * -45);
		}
		
		if (Input.GetKey("d")){
            transform.Translate (0.04f, -0.02f, 0);
			transform.Rotate(Vector3.forward * 45);
		}
		
		
		// GetKeyDown and GetKeyUp fire only on the press and release frames, so this 22° tilt is
		// added once and undone once.
		if (Input.GetKeyDown("a")){
			transform.Rotate(Vector3.forward * 22);
		}
		
		if (Input.GetKeyDown("d")){
			transform.Rotate(Vector3.forward * -22);
		}
		
		if (Input.GetKeyUp("a")){
			transform.Rotate(Vector3.forward * -22);
		}
		
		if (Input.GetKeyUp("d")){
			transform.Rotate(Vector3.forward * 22);
		}
		
	
		
	}
	
	public void OnCollisionEnter2D(Collision2D col) {
		Debug.Log("Collided");
		Debug.Log(col.gameObject.tag);
		// Touching an Enemy destroys the player and reloads the current level.
		if(col.gameObject.tag == "Enemy"){
			Destroy(gameObject);
			Application.LoadLevel(Application.loadedLevel);
		}		
		if(col.gameObject.tag == "Food"){
			Destroy(col.gameObject);
			score++;
		}	
		// An Exit adds to score, then loads the scene named nextRoom.
		if(col.gameObject.tag == "Exit"){
			score++;
			Application.LoadLevel(nextRoom);
		}
    }	
	
	
}
