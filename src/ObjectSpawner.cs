/*
 * Spawns collectible prefabs. LoadTreasure places the first prefab 3 units along x from the given
 * object. LoadTreasureAnimated spawns the second for 1.25 s, then after 0.45 s replays the HUD
 * coin animation and shows the TreasureCollected count.
 */
using UnityEngine;
using System.Collections;

public class ObjectSpawner : MonoBehaviour {

	public GameObject[] objectToSpawn;       

	HUDController hudControl;
	// Use this for initialization
	void Start () {

	 HUDController hudControl=FindObjectOfType<HUDController>();       
	}
	
	public void LoadTreasure(GameObject gameObj)
	{	Debug.Log("The jljaldfjlk");
		GameObject spawnedPref= Instantiate(objectToSpawn[0]);
		spawnedPref.transform.position=new Vector3(gameObj.transform.position.x+3f,gameObj.transform.position.y,gameObj.transform.position.z);   
	}		 
	
	public void LoadTreasureAnimated(GameObject gameObj)  
	{
		GameObject spawnedPref= Instantiate(objectToSpawn[1]);
		if(PlayerPrefs.GetString("Sound")=="ON")
		{
			spawnedPref.GetComponent<AudioSource>().enabled=true;
		}
		Destroy(spawnedPref,1.25f); 
		
		StartCoroutine(AnimatedCoinInGame()); 
	}
	
	IEnumerator AnimatedCoinInGame()
	{
		yield return new WaitForSeconds(0.45f);
		
		// The HUDController is looked up here whenever the field is still empty.
		if(!hudControl)
		{
		hudControl=FindObjectOfType<HUDController>();	
		}
		
		hudControl.coinAnim.GetComponent<Animator>().Play(0);
		hudControl.noOfTresureTxt.text=PlayerPrefs.GetInt("TreasureCollected")+"";
	
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
