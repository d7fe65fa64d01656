// Stand-in for the 2D Toolkit font asset (tk2dFontData): a blank font, told apart by its object's name.
using UnityEngine;

public class tk2dFontData : MonoBehaviour {
}
