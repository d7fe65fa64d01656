/*
 * Empty MonoBehaviour; it adds no behaviour of its own.
 */
using UnityEngine;

public class HudScript : MonoBehaviour 
{	
}
