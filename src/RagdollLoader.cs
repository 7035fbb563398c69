/*
 * Swaps a character for a ragdoll. LoadRagdoll instantiates the ragdoll prefab, and
 * CopyTransformsRecurse walks its hierarchy. For each node it copies position, rotation and
 * Rigidbody velocity from the source child with the same name.
 */
using UnityEngine;

public class RagdollLoader : MonoBehaviour {
    
	public GameObject ragdollToLoad;
	public string deadbodyRootName="Root";
	
	Vector3 velositydamage;
	
    void Start () {
	
	}

    public void LoadRagdoll(GameObject currentObj)
    {   
		GameObject ragdoll=Instantiate(ragdollToLoad);
		CopyTransformsRecurse(currentObj.transform,ragdoll);
    }

    // Update is called once per frame
	void Update () {     
	}					   

	public void CopyTransformsRecurse(Transform src, GameObject dst)
	{
		dst.transform.position = src.position;
		dst.transform.rotation = src.rotation;
		
		if(dst.GetComponent<Rigidbody>() && src.GetComponent<Rigidbody>())
		{
			dst.GetComponent<Rigidbody>().velocity=	src.GetComponent<Rigidbody>().velocity;
		}
		
		// The node named deadbodyRootName also gets velositydamage applied as an impulse.
		if(dst.name==deadbodyRootName && dst.GetComponent<Rigidbody>())
		{
			dst.GetComponent<Rigidbody>().AddForce(velositydamage,ForceMode.Impulse);
		}
				
		foreach (Transform child in dst.transform)
		{
			// We get the matching src child.
			Transform target = src.Find(child.name);
			
			// A ragdoll child with no same-named source child keeps its prefab pose, and its whole
			// subtree is skipped.
			if(target)
			{
				CopyTransformsRecurse(target, child.gameObject);
			}   
		}
	
	
		
	}
		
	
  
}
