/*
 * Persistent singleton that supplies per-language tk2d font data, plus the local position and
 * scale a text mesh should use with that font. Instance finds an existing FontManager or creates
 * one on a new GameObject. Awake keeps the first instance, destroys later duplicates and marks the
 * survivor DontDestroyOnLoad. SetLanguage combines the three lookups to restyle a text mesh and
 * set its text.
 */
using UnityEngine;

public class FontManager : MonoBehaviour 
{
    /// <summary>
    /// GetFont reads these by index: 0 english, 1 russian, 2 japanese, 3 portugues.
    /// </summary>
    public tk2dFontData[] fonts;

    // Private data
    private static FontManager instance;

    /// <summary>
    /// Instance of font manager loaded automatically not manually!
    /// </summary>
    public static FontManager Instance
    {
        get
        {
            // Instance required for the first time, we look for it
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(FontManager)) as FontManager;

                // Object not found, we create a temporary one
                if (instance == null)
                {
                    GameObject go = new GameObject("FontManager");
                    instance = go.AddComponent<FontManager>();
                }
            }
            return instance;

        }
    }

    /// <summary>
    /// Variant of the Instance property
    /// Doesn't allow creation of a new instance
    /// </summary>
    public static FontManager Instance__NoCreate { get { return instance; } }

    void Awake()
    {
        // Runs before the duplicate check, so even an instance about to be destroyed refreshes
        // GameDataScript.selectedLanguage.
        GameDataScript.selectedLanguage = GameDataScript.getSelectedlanguage();
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Language keys are exact lowercase strings; any other value returns null.
    /// </summary>
    public tk2dFontData GetFont(string language)
    {
        tk2dFontData font = null;
        if (language.Equals("english"))
        {
             font = fonts[0];  
        }
        else if (language.Equals("russian"))
        {
            font = fonts[1];
        }
        else if (language.Equals("japanese"))
        {
            font = fonts[2];
        }
        else if(language.Equals("portugues"))
        {
            font = fonts[3];
        }

        return font;
    }

    public Vector3 GetFontTransform(string language)
    {
        // Only english gets an offset, moving text down 0.43 local units. Every other key, known
        // or not, yields zero.
        Vector3 fontPosition = Vector3.zero;
        if (language.Equals("english"))
        {
            fontPosition = new Vector3(0, -0.43f, 0);
        }
        else if (language.Equals("russian"))
        {
            fontPosition = new Vector3(0, 0.0f, 0);
        }
        else if (language.Equals("japanese"))
        {
            fontPosition = new Vector3(0, 0.0f, 0);
        }
        else if (language.Equals("portugues"))
        {
            fontPosition = new Vector3(0, 0.0f, 0);
        }

        return fontPosition;
    }

    public Vector3 GetFontScale(string language)
    {
        // Unknown languages fall through to Vector3.zero. As a scale that is zero size, whereas in
        // GetFontTransform zero is an ordinary position.
        Vector3 fontScale = Vector3.zero;
        if (language.Equals("english"))
        {
            fontScale = new Vector3(0.9f, 0.9f, 1);
        }
        else if (language.Equals("russian"))
        {
            fontScale = new Vector3(0.55f, 0.7f, 1);
        }
        else if (language.Equals("japanese"))
        {
            fontScale = new Vector3(0.6f, 0.6f, 1);
        }
        else if (language.Equals("portugues"))
        {
            fontScale = new Vector3(0.46f, 0.7f, 1);
        }

        return fontScale;
    }

    public void SetLanguage(tk2dTextMesh textMesh, string text, string language)
    {
        textMesh.font = GetFont(language);
        // Overwrites the mesh's local position outright, so any position authored for this text
        // mesh is replaced by the language offset.
        textMesh.transform.localPosition = GetFontTransform(language);
        textMesh.scale = GetFontScale(language);
        textMesh.text = text;
    }
}
