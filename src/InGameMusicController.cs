using UnityEngine;

public class InGameMusicController : MonoBehaviour {

	// Use this for initialization
	void Start () {
 
	}

    /// <summary>
    /// Keeps this object only when Music is "ON"; anything else destroys it.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetString("Music")== "ON")
        {
        }
        else
        {
            Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    
}
