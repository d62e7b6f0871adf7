/*
 * Each frame points the NavMeshAgent at the destination sprite's position and turns the sprite
 * toward the agent's next path corner, using x and z as 2D coordinates.
 */
using UnityEngine;

public class Agent : MonoBehaviour {

	public OTSprite destination;

	NavMeshAgent na;
	OTSprite sprite;	

	void Start(){
		sprite = GetComponent<OTSprite>();		
		na = GetComponent<NavMeshAgent>();
		na.updateRotation = false;	
	}
	
	void Update(){

		na.destination = destination.gameObject.transform.position;
		
		sprite.RotateTowards(new Vector2( na.steeringTarget.x, na.steeringTarget.z ));

	}
}
