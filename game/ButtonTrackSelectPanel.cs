/*
 * Drives one panel in the scrolling track list. Its GameObject name serves as the track id. The
 * panel tints itself yellow when that id equals CarSetupData.selectedTrack and grey otherwise. A
 * click makes it the selected track and asks TrackDataLoader to show the track data, and at Start
 * the selected panel scrolls the list to itself.
 */
using UnityEngine;

public class ButtonTrackSelectPanel : MonoBehaviour
{
    /// <summary>
    /// Public, but Start overwrites it with the GameObject name, so any value set in the Inspector
    /// is replaced.
    /// </summary>
    public string trackName;

    tk2dUIItem uiButtonItem;
    tk2dTextMesh buttontext;
    public tk2dTextMesh trackScreenName;
    public tk2dTextMesh trackLength;
    public tk2dTextMesh trackBestTime;
    TrackDataLoader trackDataLoader;
    public SpriteRenderer spriteRenderer;
    tk2dSlicedSprite tkSprite;

    PopulateTrackList tracksList;

    void Awake()
    {
        uiButtonItem = gameObject.GetComponent<tk2dUIItem>();
        buttontext = gameObject.GetComponentInChildren<tk2dTextMesh>();
        tkSprite = gameObject.GetComponentInChildren<tk2dSlicedSprite>();


        // Looked up in Awake so the list is ready when Start asks it to scroll.
        tracksList = GameObject.Find("TrackScrollingList").GetComponent<PopulateTrackList>();
    }

    void Start()
    {
        trackDataLoader = GameObject.Find("TrackHolder/RotationPivot/TrackDataLoader").GetComponent<TrackDataLoader>();
        // Clicked and LateUpdate compare selectedTrack against this name.
        trackName = this.name;

        if(CarSetupData.selectedTrack.Equals(trackName))
        {
            // The scroll happens only while the sprite is not yet yellow, which is the case at
            // Start before LateUpdate has tinted it.
            if(!tkSprite.color.Equals(CarSetupData.colorYellow))
            {
                tracksList.SetScrollPosition(transform.localPosition.x);
            }
        }
    }

    void LateUpdate()
    {
        // LateUpdate runs after every Update, so after a click each panel shows the new selection
        // in the same frame; the colour is written only when it differs.
        if(CarSetupData.selectedTrack.Equals(trackName))
        {
            if(!tkSprite.color.Equals(CarSetupData.colorYellow))
            {
                tkSprite.color = CarSetupData.colorYellow;
            }
        }
        else if (!CarSetupData.selectedTrack.Equals(trackName))
        {
            if (!tkSprite.color.Equals(CarSetupData.colorGrey))
            {
                tkSprite.color = CarSetupData.colorGrey;
            }
        }
    }

    void Update()
    {

    }

    void OnEnable()
    {
        uiButtonItem.OnDown += ButtonDown;
        uiButtonItem.OnClickUIItem += Clicked;
    }

    void ButtonDown()
    {

    }


    void Clicked(tk2dUIItem clickedUIItem)
    {
        // Stored before DisplayTrackData is called with null; the tint of every panel follows in
        // their LateUpdate.
        CarSetupData.selectedTrack = trackName;
        
        trackDataLoader.DisplayTrackData(null);
    }

    void OnDisable()
    {
        uiButtonItem.OnDown -= ButtonDown;
        uiButtonItem.OnClickUIItem -= Clicked;
    }
}
