using UnityEngine;

/// <summary>
/// Fills the track selection list with one ButtonTrackSelectPanel entry per track, with its name,
/// length and best lap, and scrolls it to a given entry.
/// </summary>
public class PopulateTrackList : MonoBehaviour
{
    public GameObject trackPanelPrefab;

    public float panelSpacing = 5f;

    tk2dUIScrollableArea scrollArea;

    string[] trackNames = { "Track_1", "Track_2", "Track_3", "Track_4" };

    void Awake()
    {
        scrollArea = GetComponent<tk2dUIScrollableArea>();
    }

    // Runs the first time track selection shows the list.
    void Start()
    {
        for (int i = 0; i < trackNames.Length; i++)
        {
            GameObject panelObj = Instantiate(trackPanelPrefab) as GameObject;
            // ButtonTrackSelectPanel takes the object's name as its track.
            panelObj.name = trackNames[i];
            panelObj.transform.parent = scrollArea.contentContainer.transform;
            panelObj.transform.localPosition = new Vector3(i * panelSpacing, 0, 0);
            panelObj.SetActive(true);
        }

        scrollArea.ContentLength = trackNames.Length * panelSpacing;

        updateTrackTexts();
    }

    // Each later visit: length and best lap follow the units and laps since the last one.
    void OnEnable()
    {
        updateTrackTexts();
    }

    void updateTrackTexts()
    {
        TrackDataLoader trackDataLoader = GameObject.Find("TrackDataLoader").GetComponent<TrackDataLoader>();

        foreach (string trackName in trackNames)
        {
            Transform panelObj = scrollArea.contentContainer.transform.Find(trackName);
            if (panelObj == null)
            {
                return;
            }

            string[] trackData = trackDataLoader.GetTrackData(trackName);

            ButtonTrackSelectPanel panel = panelObj.GetComponent<ButtonTrackSelectPanel>();
            panel.trackScreenName.text = trackData[0];
            panel.trackLength.text = trackData[1];
            panel.trackBestTime.text = trackData[3];
        }
    }

    public void SetScrollPosition(float x)
    {
        float scrollRange = scrollArea.ContentLength - scrollArea.VisibleAreaLength;
        if (scrollRange > 0)
        {
            scrollArea.Value = Mathf.Clamp01(x / scrollRange);
        }
    }
}
