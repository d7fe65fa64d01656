/*
 * Shows details of the selected track by building a four-entry string array (name, length,
 * surface, personal best), then swapping in that track's model and filling three text meshes from
 * the array. DisplayDataMsg passes null so DisplayTrackData looks up CarSetupData.selectedTrack
 * itself. Awake stores the distance unit first, since GetTrackData reads
 * GameDataScript.selectedUnit to choose kilometres or miles.
 */
using UnityEngine;

public class TrackDataLoader : MonoBehaviour {

    public GameObject[] tracks;

    public tk2dTextMesh trackNameText;

    public tk2dTextMesh descriptionText;

    public tk2dTextMesh personalBestText;

    private GameObject trackModel;

    public float holderRotation;

	void Awake () {
        GameDataScript.selectedUnit = GameDataScript.getSelectedUnit();
	
	}



    void Start()
    {

    }

	
	void Update () {
	
	}


    public void DisplayTrackData(string [] trackData)
    {
        if (trackData == null)
            trackData = GetTrackData(CarSetupData.selectedTrack);


        // The track number after the underscore is one-based, so "Track_3" gives index 2 into
        // tracks.
        int index = int.Parse(CarSetupData.selectedTrack.Split('_')[1])-1;

        // The previous model is destroyed so only one track model stays under this holder.
        if (trackModel != null)
        {
            Destroy(trackModel);
        }

        trackModel = Instantiate(tracks[index], transform.position, Quaternion.identity) as GameObject;

        trackModel.transform.SetParent(transform);
        // Zeroing the local rotation makes the model match the holder's orientation after
        // reparenting.
        trackModel.transform.localRotation = Quaternion.Euler(0, 0, 0);

        // Entries follow GetTrackData's layout: 0 name, 1 length, 2 surface, 3 personal best.
        trackNameText.text = trackData[0];

        descriptionText.text = "Length: " + trackData[1] + '\n' + trackData[2];

        personalBestText.text = "Personal Best: " + trackData[3];
        

    }

    public void DisplayDataMsg()
    {
        DisplayTrackData(null);
    }

    

    public string [] GetTrackData(string trackName)
    {
        string[] trackData = new string[4];

        float length = 0f;

        if (trackName.Equals("Track_1"))
        {
            trackData.SetValue("Luna Seca", 0);

            length = 3.5f;

            
            trackData.SetValue("Smooth Tarmac", 2);

        } else if (trackName.Equals("Track_2"))
        {
            trackData.SetValue("Chuck Valley", 0);

            length = 5.1f;
            
            trackData.SetValue("Smooth Tarmac", 2);

        } else if (trackName.Equals("Track_3"))
        {
            trackData.SetValue("Dirt Valley", 0);

            length = 2.3f;

            trackData.SetValue("Sand/Gravel", 2);

        } else if (trackName.Equals("Track_4"))
        {
            trackData.SetValue("Frozen Delight", 0);

            length = 2.6f;

            trackData.SetValue("Icy Tarmac", 2);

        } else
        {
            // Error
            trackData = null;
        }


        // A null array marks an unrecognised track name, so length and best time are only added
        // for the four known tracks.
        if (trackData != null)
        {

            if (GameDataScript.selectedUnit.Equals("kph"))
            {
                trackData.SetValue(length.ToString("0.0") + " Km", 1);
            } else
            {
                // Converts kilometres to miles, so 5.1 km becomes about 3.17, shown as "3.2
                // miles".
                length *= 0.621371f;
                trackData.SetValue(length.ToString("0.0") + " miles", 1);
            }

            float persBest = CarSetupData.getBestTrackLaptime(trackName);

            // Positive infinity means no lap is recorded, so a placeholder time is shown instead.
            if (persBest != float.PositiveInfinity)
            {
                trackData.SetValue(HudGameTimer.getTimerString(persBest), 3);
            }
            else
            {
                trackData.SetValue("--:--.-", 3);
            }


        }

        return trackData;


     }
}
