using UnityEngine;

/// <summary>
/// Holds three animator references set in the inspector; it has no behaviour of its own.
/// </summary>
public class PlayerControllerSetter : MonoBehaviour 
{   
	public Animator p1;
	public Animator p2;
	public Animator p3;
	
	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
