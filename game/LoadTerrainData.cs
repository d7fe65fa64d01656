using UnityEngine;

/// <summary>
/// This class holds references only and has no methods.
/// </summary>
[AddComponentMenu("Scripts")]
public class LoadTerrainData : MonoBehaviour 
{	
	/// Terrain field.
	/// Lets you set in wich terrain we are going to attach the stored data.
	public Terrain activeTerrain;
	
	/// Terrain Data field.
	/// Lets you select an Asset of the type "Terrain Data" form the Inspector.
	public TerrainData terrainDataToLoad;
}
