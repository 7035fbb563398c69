using UnityEngine;

public class ConnectWithFriends : MonoBehaviour
{
    public SpriteRenderer connectRen;
    public Sprite connectBtn;
    public Sprite connectingBtn;
    private GameObject toastPanel;
    public GameObject toastPanelPref;
    // Using this as engine to play with facebook
    private void ConnectNow()
    {

        // A sign-in is not started while a toast is showing.
        if (toastPanel)
        {
            return;
        }
        //Switch to connecting

        if (FindObjectOfType<JFacebook>())
        {
            //Just Go to facebook stuff
            FindObjectOfType<JFacebook>().SignIn();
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
        // ExitPanel runs before ToastMsg, because ExitPanel returns early once a toast panel
        // exists.
        ExitPanel();
        ToastMsg("You Have Successfully Connected\nWith Facebook");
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
        // The delay leaves time for the exit animation to play before the panel is removed.
        Destroy(gameObject, 4f);
    }

    private void ToastMsg(string s)
    {
        // Only one toast exists per panel. While the toast reference is alive, later messages are
        // dropped.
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
}
