/*
 * Moves an AI car that enters this trigger onto another path, with a new location and direction,
 * and sets it running.
 */
using UnityEngine;

public class AiCarPathChange : MonoBehaviour {

	public WhiteCat.Path path;
 	public float location;
	public bool reverseForward;
	
	private bool triggerOnce;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider collider){
		if(collider.tag.Equals("AICars") && !triggerOnce){
			
			AI_Car ai_Car = collider.gameObject.GetComponent<AI_Car>();
			// A car already on the target path is skipped when this trigger's reverseForward is
			// set.
			if(ai_Car.carDriver.path == path && reverseForward == true)
				return;
			
			
			ai_Car.carDriver.path = path;
			ai_Car.carDriver.reverseForward = reverseForward;
			ai_Car.carDriver.location = location;
			ai_Car.isRunning = true;
			
			triggerOnce = true;
		}
	}
	
	void OnTriggerExit (Collider collider){
		if(collider.tag.Equals("AICars"))
			triggerOnce = false;
	}
}
