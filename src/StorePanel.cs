/*
 * Runs the gem store popup. Each pack method passes its pack number, 1 to 4, to a JInApp found in
 * the scene. ItemPurchaseSuccessfully adds the matching gem amount to the "Gems" value in
 * PlayerPrefs and shows a toast. A toast is created only when no earlier toast from this panel
 * still exists. Closing plays the exit animation on every child JUIAnimation and destroys the
 * panel one second later, unless an AmazingPanel or ToostPanel is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StorePanel : MonoBehaviour {
    private GameObject toastPanel;
    public GameObject toastPanelPref;


    // Use this for initialization
    private void Start() {
    }

    private void ExitPanel() {
        // Closing is refused while a toast or an amazing popup exists, so the store is not torn
        // down beneath a popup that is still showing.
        if (FindObjectOfType<AmazingPanel>() || FindObjectOfType<ToostPanel>()) {
            return;
        }

        var anims = transform.GetComponentsInChildren<JUIAnimation>();
        Debug.Log(anims.Length);
        foreach (var anim in anims) {
            anim.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
        }

        // The one second delay lets the exit animations play before the object is removed.
        Destroy(gameObject, 1.0f);
    }

    public void ItemPurchaseSuccessfully(int itemNo) {
        // Pack 1 adds 200 gems, 2 adds 500, 3 adds 1500 and 4 adds 4000. Any other number changes
        // nothing and shows no toast.
        switch (itemNo) {
            case 1:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 200);
                ToastMsg("You Was Successfully Purchases \n200 Gems");
                break;
            case 2:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 500);
                ToastMsg("You Was Successfully Purchases \n500 Gems");
                break;
            case 3:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 1500);
                ToastMsg("You Was Successfully Purchases \n1500 Gems");
                break;
            case 4:
                PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 4000);
                ToastMsg("You Was Successfully Purchases \n4000 Gems");
                break;
        }
    }


    private void PurchaseItem1() {
        if (FindObjectOfType<JInApp>()) {
            FindObjectOfType<JInApp>().PurchaseGemPack(1);
        }
    }

    private void PurchaseItem2() {
        if (FindObjectOfType<JInApp>()) {
            FindObjectOfType<JInApp>().PurchaseGemPack(2);
        }
    }

    private void PurchaseItem3() {
        if (FindObjectOfType<JInApp>()) {
            FindObjectOfType<JInApp>().PurchaseGemPack(3);
        }
    }

    private void PurchaseItem4() {
        if (FindObjectOfType<JInApp>()) {
            FindObjectOfType<JInApp>().PurchaseGemPack(4);
        }
    }

    private void ToastMsg(string s) {
        // Unity's bool check treats a destroyed toast as missing, so a new toast appears only
        // after the last one is gone. While one is alive, the new message is not shown.
        if (!toastPanel) {
            toastPanel = Instantiate(toastPanelPref);
            var anims = toastPanel.GetComponentsInChildren<JUIAnimation>();
            foreach (var anim in anims) {
                anim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
            }

            toastPanel.GetComponent<ToostPanel>().SetMessage(s);
        }
    }

    private void WatchVideo() {
        if (FindObjectOfType<JUnityAds>()) {
            FindObjectOfType<JUnityAds>().GiveRewards();
        }
    }

    // Update is called once per frame
    private void Update() {
    }
}
