using UnityEngine;

public class SoundHandler : MonoBehaviour {

	public AudioSource playerDie;
	public AudioSource enemyHurt;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Skips the call while already playing, so overlapping hits don't restart the clip.
	/// </summary>
	public void PlayPlayerDieSound()
	{
		if(!playerDie.isPlaying)
		{
			playerDie.Play();
		}
	}
				
	public void PlayEnmeyHurtSound()
	{
		if(!enemyHurt.isPlaying)
		{
				enemyHurt.Play();
		}
	}
		
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
