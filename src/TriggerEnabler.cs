/*
 * When a collider whose root object is tagged Player enters the trigger, the listed objects are
 * activated one at a time, 0.1 seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerEnabler : MonoBehaviour {

    bool isEnable;

    public GameObject[] objectToEnable;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player" && !isEnable)
        {
            StartCoroutine(EnableAllObject());
        }
    }


    IEnumerator EnableAllObject()
    {
        for (int i = 0; i < objectToEnable.Length; i++)
        {
            // The wait comes before each activation, so with 5 objects the last one appears after
            // 0.5 seconds.
            yield return new WaitForSeconds(0.1f);
            objectToEnable[i].SetActive(true);
        }
        // isEnable becomes true only after all objects are active, so an entry before that starts
        // a further pass.
        isEnable = true;
    }
}
