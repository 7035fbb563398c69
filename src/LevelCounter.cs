/*
 * Counts down from 5 to 1 on a text mesh, one step per second, then removes its own object and
 * asks the GameManager to show the level-complete page.
 */
using UnityEngine;
using System.Collections;

public class LevelCounter : MonoBehaviour 
{
    public TextMesh textM;
    private GameManager gameManager;
	// Use this for initialization
	void Start () 
    {
        gameManager = FindObjectOfType<GameManager>();
        StartCoroutine(StartCounter());
	}

    IEnumerator StartCounter()
    {
        textM.text = "Quest Will Completed In 5";
        yield return new WaitForSeconds(1);
        textM.text = "Quest Will Completed In 4";
        yield return new WaitForSeconds(1);
        textM.text = "Quest Will Completed In 3";
        yield return new WaitForSeconds(1);
        textM.text = "Quest Will Completed In 2";
        yield return new WaitForSeconds(1);
        textM.text = "Quest Will Completed In 1";
        yield return new WaitForSeconds(1);
        // Destroy takes effect at the end of the frame, so the coroutine still reaches the next
        // line; gameManager must have been found in Start.
        Destroy(gameObject);
        gameManager.LoadLevelCompletePage();
    }

	// Update is called once per frame
	void Update () 
    {
	    
	}
}
