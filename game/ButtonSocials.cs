/*
 * Handles the menu's social and info buttons, choosing the action from the object's name: the
 * leaderboard list, two social pages, the credits dialog or the store rating page. Each social
 * page is first tried through its app link and opened in a browser when that call returns within
 * two seconds of real time. twitterOpenCount counts openings of the second page and is reset to 0
 * whenever one of these buttons starts.
 */
using UnityEngine;

public class ButtonSocials : MonoBehaviour {

	tk2dUIItem uiButtonItem;
	tk2dTextMesh buttontext;
	
	FontManager fontManager;
	
	SceneManagerMain sceneManager;
	
	public static int twitterOpenCount = 0;
	
	void Awake () {
		uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
		buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
	}
	
	// Use this for initialization
	void Start () {
		sceneManager = GameObject.Find ("SceneManager").GetComponent<SceneManagerMain>();
		// The counter is static and shared by every instance, so each button's Start clears it.
		twitterOpenCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable () {
		uiButtonItem.OnDown += ButtonDown;
		uiButtonItem.OnClickUIItem += Clicked;
	}
	
	private void ButtonDown () {

	}
	
	private void Clicked (tk2dUIItem clickedUIItem) {
		
			if(gameObject.name.Equals("button_Gplay")) {
				GameManager.Instance.ShowAllLeaderboardUI();
			}else if(gameObject.name.Equals("button_Facebook")) {
				showFacebookPage();
			}else if(gameObject.name.Equals("button_FollowTwitter")) {
				showTwitterPage();
			}else if(gameObject.name.Equals("button_Info")) {
				sceneManager.ShowCreditsInfoCarDialog();
			}else if(gameObject.name.Equals("button_Rate")) {
				Application.OpenURL("https://store.example/apps/details?id=com.example.racinggame");
			}
		
	}
	
	void showFacebookPage() {
		// If the app URL opens quickly, the game loses focus, so this fallback check compares real
		// time elapsed; level time does not advance within one frame.
		float beforeTimeStamp = Time.realtimeSinceStartup;
		Application.OpenURL("fb://page/000000000000000");
		if(Time.realtimeSinceStartup - beforeTimeStamp <= 2.0f){
			Application.OpenURL("https://social.example/racinggame-page");
		}			
	}

	void showTwitterPage() {
		float beforeTimeStamp = Time.realtimeSinceStartup;
		Application.OpenURL("twitter://user?user_id=0000000000");
		if(Time.realtimeSinceStartup - beforeTimeStamp <= 2.0f){
			Application.OpenURL("https://social.example/studio-feed");
		}
		
		// Counted even when the browser fallback was used.
		twitterOpenCount++;
			
	}
	
	void OnDisable () {
		uiButtonItem.OnDown -= ButtonDown;
		uiButtonItem.OnClickUIItem -= Clicked;
	}
}
