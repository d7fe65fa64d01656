// Stand-in for the 2D Toolkit text mesh (tk2dTextMesh): the caption, its colour, font and scale; nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {

	public string text = string.Empty;
	public Color color = Color.white;
	public tk2dFontData font;
	public Vector3 scale = Vector3.one;

	// A text mesh always comes with the renderer that shows or hides it.
	void Awake() {
		if(GetComponent<Renderer>() == null)
			gameObject.AddComponent<MeshRenderer>();
	}
}
