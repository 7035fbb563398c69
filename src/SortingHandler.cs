using UnityEngine;

public class SortingHandler : MonoBehaviour {

	public int sortingOrder;
	
	// Use this for initialization
	void Start () 
	{
		// Lets a TextMesh draw in sprite sorting order above or below sprites.
		GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder=sortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
