// Stand-in for the vehicle physics package's car settings (CarSettings): description, driven axle and driving aids.
using UnityEngine;

public class CarSettings : MonoBehaviour {

	public string description = string.Empty;
	// 0 front-wheel drive, 1 rear-wheel drive, 2 all-wheel drive.
	public int tractionAxle;
	public bool tc = true;
	public bool esp = true;
	public float espOffLevel = 1f;

	public string getTractionAxleStr() {
		return tractionAxle == 0 ? "FWD" : tractionAxle == 1 ? "RWD" : "AWD";
	}
}
