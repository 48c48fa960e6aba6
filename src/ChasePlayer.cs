/*
 * Moves straight toward the named player at speed units per second, but only while the player is
 * within playerDistRadius of this object's spawn point rather than its current position.
 */
using UnityEngine;

public class ChasePlayer : MonoBehaviour {
	
	public double speed;
	public string playerName;
	public double playerDistRadius;
	private Vector3 spawnPos;
	GameObject player;
	
	// Use this for initialization
	public void Start () {
		spawnPos = transform.position;
		player = GameObject.Find(playerName);
	}
	
	// Update is called once per frame
	public void Update () {
		float playerDist = Vector3.Distance (spawnPos, player.transform.position);
		if (playerDist < playerDistRadius) {
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, (float)(speed * Time.deltaTime));
		}
	}
}
