/*
 * Shows the stored player strength as the width of a bar after training, and loads the
 * LevelSelection scene on OKEvent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class TrainingCompletedPanel : MonoBehaviour
{
    public GameObject strengthBar;

    // Use this for initialization
    void Start()
    {
       
        SetStrength();
    }


    void SetStrength()
    {
        // Level n sets the bar's x scale to n/4 at a fixed height of 1.75, so level 3 gives 0.75.
        // Values outside 0 to 4 leave the bar unchanged.
        switch (PlayerPrefs.GetInt("PlayerStrength"))
        {
            case 0:
                strengthBar.transform.localScale = new Vector3(0f, 1.75f, 1f);
                break;
            case 1:
                strengthBar.transform.localScale = new Vector3(0.25f, 1.75f, 1f);
                break;
            case 2:
                strengthBar.transform.localScale = new Vector3(0.5f, 1.75f, 1f);
                break;
            case 3:
                strengthBar.transform.localScale = new Vector3(0.75f, 1.75f, 1f);
                break;
            case 4:
                strengthBar.transform.localScale = new Vector3(1f, 1.75f, 1f);
                break;
        }
    }
  

  
    void OKEvent()
    {
        SceneManager.LoadScene("LevelSelection");
    }

    // Update is called once per frame
    void Update()
    {

    }
 


}
