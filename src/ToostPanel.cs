/*
 * Toast popup. SetMessage writes the text to two TextMesh labels. EnterPanel plays the enter
 * animation on every child JUIAnimation. ExitPanel plays the exit animation and destroys the popup
 * 1.25 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToostPanel : MonoBehaviour {
    public TextMesh messageTxt;
    public TextMesh stockMsg;


    // Use this for initialization
    private void Start() {
        
    }

    public void SetMessage(string msg) {
        messageTxt.text = msg;
        // stockMsg mirrors the main text, so both labels must be assigned.
        stockMsg.text = msg;
    }

    private void LoadEffect() {
    }

    private void OKAmazingEvent() {
        LoadEffect();
        ExitPanel();
    }

    public void ExitPanel() {
        var anims = transform.GetComponentsInChildren<JUIAnimation>();
        foreach (var anim in anims) {
            anim.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
        }

        // The delay gives the exit animations time to finish.
        Destroy(gameObject, 1.25f);
    }

    public void EnterPanel() {
        var anims = transform.GetComponentsInChildren<JUIAnimation>();
        foreach (var anim in anims) { 
            anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
        }
    }

    // Update is called once per frame
    private void Update() {
    }
}
