using UnityEngine;

/// <summary>
/// Plays the menu, city or track music, looped, on the AudioSource of this object, which is kept
/// across level loads. Follows the music setting at once.
/// </summary>
public class MusicManager : MonoBehaviour
{
    public AudioClip menuMusic;
    public AudioClip cityMusic;
    public AudioClip trackMusic;

    AudioSource audioSource;

    static MusicManager instance;

    void Awake()
    {
        // The menu scene brings its own copy each time it loads; the kept one goes on playing.
        // The copy is deactivated at once so that GameObject.Find("MusicManager") finds the kept one.
        if (instance != null && instance != this)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        playMenuMusicStart();
    }

    void Update()
    {
        // Switching music off in the settings stops it; switching it on plays the current clip.
        if (!GameDataScript.isMusicOn && audioSource.isPlaying)
        {
            audioSource.Stop();
        }
        else if (GameDataScript.isMusicOn && !audioSource.isPlaying && audioSource.clip != null)
        {
            audioSource.Play();
        }
    }

    public void playMenuMusicStart()
    {
        playMusic(menuMusic);
    }

    public void playCityMusicStart()
    {
        playMusic(cityMusic);
    }

    public void playTrackMusicStart()
    {
        playMusic(trackMusic);
    }

    void playMusic(AudioClip clip)
    {
        // The same music already playing goes on (the pause menu asks again on every resume).
        if (audioSource.clip == clip && audioSource.isPlaying) { return; }

        audioSource.clip = clip;
        audioSource.loop = true;

        if (GameDataScript.isMusicOn)
        {
            audioSource.Play();
        }
    }
}
