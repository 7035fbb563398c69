/*
 * Instantiates effect prefabs chosen by index from EffectObj, places each at a target object's
 * position and parents it there so it moves with the target.
 */
using UnityEngine;

public class EffectSpawner : MonoBehaviour
{
    public GameObject[] EffectObj;
    // Use this for initialization
    void Start()
    {

    }

    public void SpawnEffect(GameObject gameObj,int typeOfEffect)
    {
		GameObject effect = Instantiate(EffectObj[typeOfEffect]);
        effect.transform.position = gameObj.transform.position;
        effect.transform.parent = gameObj.transform;
    }


    /// <summary>
    /// Always uses EffectObj[1], so the array needs at least two entries.
    /// </summary>
    public void GroundBloodSplat(GameObject gameObj)
    {
        GameObject effect = Instantiate(EffectObj[1]);
        effect.transform.position = gameObj.transform.position;
        effect.transform.parent = gameObj.transform;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
