/*
 * Each LateUpdate eases the power and weight scrollbars toward values held in CarSetupInit and
 * copies the car name into a text mesh. The power scrollbar is the tk2dUIScrollbar on this
 * GameObject.
 */
using UnityEngine;

public class CarStatsDisplay : MonoBehaviour {

    public tk2dTextMesh    carScreenName;
    public tk2dUIScrollbar weightscrollbar;
    private tk2dUIScrollbar powerscrollbar;

    private float lerpPowerValue;
    private float lerpWeightValue;

	void Start () {
        powerscrollbar = GetComponent<tk2dUIScrollbar>();
	}

    void LateUpdate()
    {
        // Lerping by Time.deltaTime * 4 closes a share of the remaining gap each frame, about 6.7%
        // at 60 fps.
        lerpPowerValue = Mathf.Lerp(lerpPowerValue, CarSetupInit.powerScrollValue, Time.deltaTime * 4);
        powerscrollbar.Value = lerpPowerValue;

        lerpWeightValue = Mathf.Lerp(lerpWeightValue, CarSetupInit.weightScrollValue, Time.deltaTime * 4);
        weightscrollbar.Value = lerpWeightValue;
        if(!carScreenName.text.Equals(CarSetupInit.CarScreenName))
        {
            carScreenName.text = CarSetupInit.CarScreenName;
        }
    }
}
