// Stand-in for the 2D Toolkit sliced sprite (tk2dSlicedSprite): only its tint.
using UnityEngine;

public class tk2dSlicedSprite : MonoBehaviour {

	public Color color = Color.white;
}
