using UnityEngine;

public class TextGameNotification : MonoBehaviour {

    tk2dTextMesh textMesh;

	void Awake () {
        textMesh = gameObject.GetComponent<tk2dTextMesh>();
        renderer.enabled = false;
	}
	
	void LateUpdate () {

	}


    public void Notify(string message, float duration, Color color)
    {
        renderer.enabled = true;
        textMesh.text = message;
        textMesh.color = color;

        Invoke("HideText", duration);

    }


    void HideText()
    {
        renderer.enabled = false;

    }
}
