/*
 * Makes a 2D collider act as a button. Each frame it casts a zero-length ray at the mouse's world
 * point. On a press over a matching collider it enlarges that object and sends MethodToCall to
 * messageToOther, or else to the scene's ButtonEventCaller. Releasing restores the default scale.
 */
using UnityEngine;

public class JButton : MonoBehaviour
{

    ButtonEventCaller buttonEventCaller;

    public string MethodToCall;

    Vector3 defaultScale;
    Vector3 clickScale;
    public GameObject messageToOther;
    public Camera cam;

    GameObject currentButton;

    void Start()
    {

        defaultScale = transform.localScale;
        // For example, a default scale of (1,1,1) gives (1.25,1.25,1.25) while held.
        clickScale = new Vector3(defaultScale.x + .25f, defaultScale.y + .25f, defaultScale.z + .25f);

        if(FindObjectOfType<ButtonEventCaller>())
        {
            buttonEventCaller = FindObjectOfType<ButtonEventCaller>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        Check2DCollisionButton();
    }

    void Check2DCollisionButton()
    {
        Vector2 rayPos = cam.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit2d = Physics2D.Raycast(rayPos, Vector3.zero);
        if (Input.GetMouseButtonUp(0))
        {
            if(currentButton)
            {
                currentButton.transform.localScale = defaultScale;
                currentButton = null;
            }
        }
        // Matching is by name, so any collider named like this object triggers it.
        if (hit2d.collider != null && Input.GetMouseButtonDown(0) && hit2d.collider.name == transform.gameObject.name)
        {
            
            currentButton = hit2d.collider.gameObject;
            currentButton.transform.localScale = clickScale;
            if (messageToOther)
            {
                messageToOther.SendMessage(MethodToCall,SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                // This branch needs a ButtonEventCaller to have been found at Start.
                buttonEventCaller.SendMessage(MethodToCall, SendMessageOptions.DontRequireReceiver);
            }


        }
        
    }

}
