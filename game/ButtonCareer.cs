/*
 * Button that loads CarSetupScene directly with Application.LoadLevel when clicked, bypassing
 * SceneManagerMain. Its label is not localised.
 */
using UnityEngine;

public class ButtonCareer : MonoBehaviour
{

	private tk2dUIItem uiButtonItem;
	private tk2dTextMesh buttontext;
	
	public tk2dTextMesh valueTkText;
	
	void Awake()
	{
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>(); 
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	void ButtonDown()
	{
		
	}
	
	/// <summary>
	/// The scene is loaded by name, so it must be included in the build.
	/// </summary>
	void Clicked(tk2dUIItem clickedUIItem)
	{
		Application.LoadLevel("CarSetupScene");
	}
	
	void OnDisable()
	{
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}
