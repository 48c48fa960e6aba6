/*
 * Runs the same spawn-relative patrol between leftEnd and rightEnd, but advances only while the
 * named player is within playerDistRadius.
 */
using UnityEngine;

public class MoveDeathNearby : MonoBehaviour {

	public double leftEnd;
    public double rightEnd;
    public double speed;
    public int  moveRight;
	public string playerName;
	public double playerDistRadius;
    private Vector3 spawnPos;
    private Vector3 target;
	GameObject player;
 
    public void Start () {
		spawnPos = transform.position;
		target = spawnPos;
		player = GameObject.Find(playerName);
    }
 
    public void Update () {
		// Distance is measured from the current position, so the detection range moves along with
		// the patrol.
		float playerDist = Vector3.Distance (transform.position, player.transform.position);
		if (playerDist < playerDistRadius){
        transform.position = Vector3.MoveTowards(transform.position, target, (float)(speed * Time.deltaTime));
		}
        // Arrival is checked even while the walker is frozen, so the first frame still sets the
        // first leg: a moveRight of 1 heads left, any other value heads right.
        float dist = Vector3.Distance(transform.position, target);
		
		if (moveRight == 1 && dist < 0.05f){
            moveRight = 0;
			transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
		    target = spawnPos + new Vector3((float)leftEnd, 0, 0);
        }
        else if(dist < 0.05f) {
            moveRight = 1;
			transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
            target = spawnPos + new Vector3((float)rightEnd, 0, 0);			
        }
    }
}
