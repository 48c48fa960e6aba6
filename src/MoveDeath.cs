/*
 * Patrols horizontally between spawn x + leftEnd and spawn x + rightEnd at speed units per second,
 * flipping the x scale to face its direction. Because target starts at spawn, the first Update
 * counts as an arrival, and the starting moveRight picks the first leg.
 */
using UnityEngine;

public class MoveDeath : MonoBehaviour {

	public double leftEnd;
    public double rightEnd;
    public double speed;
    public int  moveRight;
    private Vector3 spawnPos;
    private Vector3 target;
 
    public void Start () {
		spawnPos = transform.position;
		target = spawnPos;
    }
 
    public void Update () {
        transform.position = Vector3.MoveTowards(transform.position, target, (float)(speed * Time.deltaTime));
        float dist = Vector3.Distance(transform.position, target);
		
		// 0.05 is the arrival tolerance: with leftEnd set to -3, the next target becomes spawn x -
		// 3.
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
