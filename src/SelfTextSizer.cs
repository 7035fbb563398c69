using UnityEngine;

public class SelfTextSizer : MonoBehaviour {

	public int size=24;

	// Use this for initialization
	void Start () {
        // Font size is a fraction of screen width: 1280 wide with size 24 gives 53.
        GetComponent<GUIText>().fontSize = Screen.width / size;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
