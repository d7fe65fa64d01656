/*
 * Moves a car along a WhiteCat path or, when marked passive, eases a child object's rotation
 * toward its parent car. An active car advances its PathDriver each LateUpdate while running,
 * loops its animation and engine sound, stops at the end of a non-circular path, and starts again
 * by itself after a countdown. A collision with a layer 9 object stops the car and sounds the
 * horn; a passive child also stops its parent.
 */
using UnityEngine;

using WhiteCat;
public class AI_Car : MonoBehaviour {
	public PathDriver carDriver;
	public float speed = 10.0f;
	
	public bool isRunning = false;
	public bool autoRestart = false;
	public bool isPassive = false;
	
	public AudioClip engineSound;
	public AudioClip hornSound;
	
	private PathDriver mainDriver;
	private AI_Car mainAiCar;
	private Quaternion rotationLerp;
	
	public float lerpSpeed;
	
	/// <summary>
	/// Frames to wait while stopped before running again: 300 decrements, then the next frame
	/// restarts the car, so about 301 LateUpdate calls.
	/// </summary>
	private int resetCounter = 300;
	
	void Awake () {
		if(isPassive){
			// A passive car needs an AI_Car on its direct parent, and its LateUpdate branch never
			// touches a PathDriver.
			mainAiCar = transform.parent.gameObject.GetComponent<AI_Car>();
		} else {
			carDriver = GetComponent<PathDriver>();
		 	animation.wrapMode = WrapMode.Loop;
		}
	}
	
	// Use this for initialization
	void Start () {
		rotationLerp = transform.rotation;
		
		audio.clip = engineSound;
	 	audio.loop = true;
		 
	}
	
	// Update is called once per frame
	void LateUpdate () {

		if(!isPassive){
			if (isRunning){  
				
				lerpSpeed = speed;
					
			 	if (carDriver.reverseForward)
			  		carDriver.location -= lerpSpeed * Time.deltaTime;
			  	else
			   		carDriver.location += lerpSpeed * Time.deltaTime;
			   
				animation.Play();    
				
				if(GameDataScript.isSoundOn && !audio.isPlaying)
					audio.Play();
				
				if(GameDataScript.isGamePaused)
					audio.Pause();
			} else {
				 
		 		animation.Stop();
		 		if (audio.isPlaying)
		   			audio.Pause();
				 
		  		if(resetCounter > 0) {
  					resetCounter--;
				}else {
					resetCounter = 300;
					isRunning = true;
				}

			}
		 
		 
			// Set to pause mode if driver has reached the end of this non-circular path
			if (carDriver.path.pathTotalLength == carDriver.location && !carDriver.path.isCircular) {
		  		isRunning = false;    
		 	}
		} else if(isPassive){
			if(mainAiCar.isRunning){
				// With speed 10 and deltaTime 0.02, t is about 0.033, so each frame closes about
				// 3% of the remaining angle.
				rotationLerp = Quaternion.Lerp(rotationLerp, mainAiCar.transform.rotation, (mainAiCar.speed * Time.deltaTime) / 6.0f);
				transform.rotation = rotationLerp;
			}
			
		}
	}   

	// Triggered for when this object collides with other object.
	void OnCollisionEnter (Collision collision) {
		if (collision.collider.transform.root.gameObject.layer == 9){
			isRunning = false;
			if(GameDataScript.isSoundOn){
				audio.Pause();
				audio.PlayOneShot(hornSound);
			}
			 if(mainAiCar != null)
			 	mainAiCar.isRunning = false;
		}
	}
	void OnCollisionExit (Collision collision) {

		if (collision.gameObject.layer == 9) {

		}
	}
}
