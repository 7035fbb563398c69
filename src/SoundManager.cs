/*
 * Keeps the sound and music toggle sprites in step with the Sound and Music PlayerPrefs strings.
 * Awake shows the saved state, and each switch method flips the stored value and its sprite
 * together. Turning music off destroys any InGameMusicController, and turning it on asks the
 * GameManager to load the background music.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
		
    public SpriteRenderer musicREn;
    public SpriteRenderer soundRen;
    public Sprite soundOn;
    public Sprite soundOff;

    public Sprite musicOn;
    public Sprite musicOff;

    void CheckSound()
    {
        // Any value other than "ON" shows the off sprite.
        if (PlayerPrefs.GetString("Sound") == "ON")
        {
            soundRen.sprite = soundOn;
        }
        else
        {
            soundRen.sprite = soundOff;
        }
    }
	
	void Awake () {
	
        CheckSound();
		CheckMusic();
	}
	
    void CheckMusic()
    {
        // Same rule as CheckSound: anything but "ON" counts as off.
        if (PlayerPrefs.GetString("Music") == "ON")
        {
            musicREn.sprite = musicOn;   
        }
        else
        {
            musicREn.sprite = musicOff;
        }
    }
	
    void Start()
    {
  
    }
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SwitchSound()
	{
			if(PlayerPrefs.GetString("Sound")=="ON")
			{
				PlayerPrefs.SetString("Sound","OFF");
				soundRen.sprite=soundOff;
			}
			else
			{
				PlayerPrefs.SetString("Sound","ON");
                        soundRen.sprite = soundOn;
			}
	}
	void SwitchMusic()
	{	Debug.Log("What is here");
			if(PlayerPrefs.GetString("Music")=="ON")
			{
				PlayerPrefs.SetString("Music","OFF");
                        musicREn.sprite = musicOff;
						if(FindObjectOfType<InGameMusicController>())
						{
							Destroy(FindObjectOfType<InGameMusicController>().gameObject);
						}
			}
			else
			{
				PlayerPrefs.SetString("Music","ON");
                        musicREn.sprite = musicOn;
						if(FindObjectOfType<GameManager>())
						{
							FindObjectOfType<GameManager>().LoadBgSound();
						}
			}
	}
}
