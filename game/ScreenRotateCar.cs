/*
 * Turns the car or the track display in response to horizontal touch drags. Each LateUpdate reads
 * zone ROTATE from the TouchController. On screen positions 2 or 3 it adjusts
 * CarSetupInit.holderRotation, and on position 1 it adjusts TrackDataLoader.holderRotation, by 20
 * times the pixel drag. It then eases that holder's yaw toward the target.
 */
using UnityEngine;

public class ScreenRotateCar : MonoBehaviour {
	public const int ROTATE = 0;
	
	private TouchController ctrlFreak;
	private CarSetupInit carSetupInit;
	private TrackDataLoader trackDataLoader;
	
	private float carLerpAngle;
	private float trackLerpAngle;
	
	// Use this for initialization
	void Awake () {
		ctrlFreak = GetComponent<TouchController>();
		carSetupInit = GameObject.Find("CarSetupInit").GetComponent<CarSetupInit>();
		trackDataLoader = GameObject.Find("TrackDataLoader").GetComponent<TrackDataLoader>();
	}
	
	// Use this for initialization
	void Start () {

	}
	
	void LateUpdate () {
		
		TouchZone zoneToRotate = ctrlFreak.GetZone(ScreenRotateCar.ROTATE);
		
		if(SceneManagerMain.position == 2 || SceneManagerMain.position == 3)
		{
			if(zoneToRotate.UniPressed(false, false))
			{
				
				Vector2 zoneDelta = zoneToRotate.GetUniDragDelta(TouchCoordSys.Pixel, true);
				carSetupInit.holderRotation -= zoneDelta.x * 20;
			}
			
			// Lerp with Time.deltaTime*4 moves about 7% (4/60) of the remaining gap per frame at
			// 60 fps, smoothing the turn.
			carLerpAngle = Mathf.Lerp(carLerpAngle, carSetupInit.holderRotation, Time.deltaTime * 4);
				
			carSetupInit.gameObject.transform.localRotation = Quaternion.Euler(0, carLerpAngle, 0);
		}
		else if(SceneManagerMain.position == 1)
		{
			if(zoneToRotate.UniPressed(false, false))
			{
				
				Vector2 zoneDelta = zoneToRotate.GetUniDragDelta(TouchCoordSys.Pixel, true);
				trackDataLoader.holderRotation -= zoneDelta.x * 20;
				
			}
			
			trackLerpAngle = Mathf.Lerp(trackLerpAngle, trackDataLoader.holderRotation, Time.deltaTime * 4);
				
			trackDataLoader.gameObject.transform.localRotation = Quaternion.Euler(0, trackLerpAngle, 0);
		}
		
		
		
	}
}
