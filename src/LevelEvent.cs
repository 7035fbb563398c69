/*
 * Sets a level button's sprite and lock flag from the PlayerPrefs key IsLevelLocked followed by
 * the number in the object's name.
 */
using UnityEngine;

public class LevelEvent : MonoBehaviour {

    private int levelNo;
    public Sprite playedIcon;
    public Sprite unPlayedIcon;

    public bool isLock; 
	// Use this for initialization
	void Start () 
    {
        levelNo = int.Parse(gameObject.name);
        // Only the exact string "false" unlocks; a missing key reads as an empty string and leaves
        // the level locked.
        if (PlayerPrefs.GetString("IsLevelLocked" + levelNo) == "false")
        {
            GetComponent<SpriteRenderer>().sprite = playedIcon;
            isLock = false;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = unPlayedIcon;
            isLock = true;
        }
        
	}

    // Update is called once per frame
    void Update () 
    {
        
	}
}
