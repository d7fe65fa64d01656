/*
 * Spawns one more pooled AI car, on the given path and location, when a car tagged AICars enters
 * this trigger.
 */
using UnityEngine;

public class AI_addCar : MonoBehaviour {

	public WhiteCat.Path path;
 	public float location;
	
	private AI_CarManager carManager;
	
	private bool triggerOnce;
	
	// Use this for initialization
	void Start () {
		carManager = transform.root.gameObject.GetComponent<AI_CarManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider collider){
		if(collider.tag.Equals("AICars") && !triggerOnce){
			
			carManager.addCar(path, location);
			
			// Blocks further spawns until a tagged car leaves the trigger.
			triggerOnce = true;
		}
	}
	
	void OnTriggerExit (Collider collider){
		if(collider.tag.Equals("AICars"))
			triggerOnce = false;
	}
}
