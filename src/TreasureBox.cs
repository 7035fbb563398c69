/*
 * Collectible box. When an object tagged Player enters its trigger, it plays its sound and starts
 * the collect animation through ObjectSpawner. It adds one to "TreasureCollected" and lets a
 * TrainingSection check for completion. It then detaches and shows its effect and destroys itself.
 */
using UnityEngine;

public class TreasureBox : MonoBehaviour
{
    public GameObject effect;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            FindObjectOfType<ObjectSpawner>().LoadTreasureAnimated(col.gameObject);
            PlayerPrefs.SetInt("TreasureCollected",PlayerPrefs.GetInt("TreasureCollected")+1);
            if (FindObjectOfType<TrainingSection>())
            {
                FindObjectOfType<TrainingSection>().CheckLevelCompleted();
            }
            // Detaching the effect first keeps it alive after the box is destroyed.
            effect.transform.parent = null;
            effect.SetActive(true);
            Destroy(gameObject);
        }
    }
}
