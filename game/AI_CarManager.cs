/*
 * Activates pooled AI cars: one per configured path at startup, then one at a time through addCar.
 */
using UnityEngine;

public class AI_CarManager : MonoBehaviour {

	public AI_Car[] ai_cars;
	public WhiteCat.Path[] paths;
	
	private int carCount;
	
	// Use this for initialization
	void Start () {	
		
		for(int c =0; c < paths.Length; c++){
			ai_cars[c].gameObject.SetActive(true);
			ai_cars[c].carDriver.path = paths[c];
			ai_cars[c].isRunning = true;
			carCount = c;
		}

	}
	
	void LateUpdate(){
		
	}
	
	public void addCar(WhiteCat.Path path, float location){
		// With 5 cars and 3 paths, Start leaves carCount at 2, so addCar fills slots 3 and 4 and
		// ignores later calls.
		if(carCount + 1 < ai_cars.Length){
			carCount++;
			ai_cars[carCount].gameObject.SetActive(true);
			ai_cars[carCount].carDriver.path = path;
			ai_cars[carCount].carDriver.location = location;
			ai_cars[carCount].isRunning = true;	
		}
	}
	
	
}
