/*
 * Drains a UI fill image from full to empty at a speed set by a stored level. Start calls
 * SetTiming to fill the image and pick a per-step delay. Update then starts the StartFilling
 * coroutine whenever the image is not empty and no run is active, which isInFilling tracks.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ComboFillByTime : MonoBehaviour
{
    public Image theFillImage;
    public string prefString;
    private float timeToLoad;
    private bool isInFilling;

    // Use this for initialization
    private void Start ()
    {
        SetTiming();
	
	}

    private void SetTiming()
    {
        theFillImage.fillAmount = 1;

        // A level outside 0 to 4 leaves timeToLoad at 0, so the image drains as it does at level
        // 4.
        switch(PlayerPrefs.GetInt(prefString))
        {
            case 0 :
                timeToLoad = 0.05f;
                break;
            case 1:
                timeToLoad = 0.03f;
                break;
            case 2:
                timeToLoad = 0.02f;
                break;
            case 3:
                timeToLoad = 0.015f;
                break;
            case 4:
                theFillImage.fillAmount = 1f;
                timeToLoad = 0f;
                break;
        }
    }

    
	
    // Update is called once per frame
	private void Update ()
    {
        if(theFillImage.fillAmount != 0 && !isInFilling)
        {
            StartCoroutine(StartFilling());
        }
	       	
	}

    private IEnumerator StartFilling()
    {
        isInFilling = true;

        // Each run takes 50 steps of 0.01, so a full image needs two runs; at level 0 that is 100
        // waits of 0.05 s, about 5 s.
        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(timeToLoad);

            if(timeToLoad == 0)
            {
                theFillImage.fillAmount = 0f;
            }
            theFillImage.fillAmount = theFillImage.fillAmount - 0.01f;
            
        }
        isInFilling = false;
    }

}
