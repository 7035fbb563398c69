using UnityEngine;

public class ConnectWithGoogle : MonoBehaviour
{
    public SpriteRenderer connectRen;
    public Sprite connectBtn;
    public Sprite connectingBtn;
    private GameObject toastPanel;
    public GameObject toastPanelPref;
    
    // Using this as engine to play with google
    void Start()
    {

    }
    private void ConnectNow()
    {

        // A sign-in is not started while a toast is showing.
        if (toastPanel)
        {
            return;
        }
        //Switch to connecting

        if (FindObjectOfType<JGameServices>())
        {
            //Just Go to google stuff
            FindObjectOfType<JGameServices>().SignIn();
            connectRen.sprite = connectingBtn;
        }


    }

    //Take care of this two stuff elsewhere as we are not the one who would be taking care of this communication 
    public void ProblemWithConnecting()
    {
        connectRen.sprite = connectBtn;
        ToastMsg("Problem With Connecting \nTry Again");

    }

    public void SuccessfullyConnected()
    {
        // ExitPanel must run before the toast is created, or its toast check would skip the exit
        // animation and the destroy.
        ExitPanel();
        ToastMsg("You Have Successfully Connected\nWith Google");
    }

    void ExitPanel()
    {

        if (toastPanel)
        {
            return;
        }
        JUIAnimation[] childObj = transform.GetComponentsInChildren<JUIAnimation>();
        foreach (var item in childObj)
        {
            item.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
        }
        // The four-second delay lets the ExitNavBar animations finish first.
        Destroy(gameObject, 4f);
    }

    private void ToastMsg(string s)
    {
        // If a toast already exists, the new message is discarded rather than queued.
        if (!toastPanel)
        {
            toastPanel = Instantiate(toastPanelPref);
            JUIAnimation[] childObj = toastPanel.GetComponentsInChildren<JUIAnimation>();
            foreach (var item in childObj)
            {
                item.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }
            toastPanel.GetComponent<ToostPanel>().SetMessage(s);
        }
    }
    void Update()
    {

    }
}
