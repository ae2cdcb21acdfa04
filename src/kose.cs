/*
 * Narrows this object's x and z scale while an object tagged "Topp" is in its trigger: 0.2 on
 * entry, then 0.1 while it stays and on exit, with y unchanged.
 */
using UnityEngine;

[System.Serializable]
public class kose : MonoBehaviour {
	
	public void OnTriggerEnter(Collider nesne)
	{	
		if( nesne.gameObject.tag == "Topp")
		{
			// localScale returns a Vector3 value, so the copy is edited and then assigned back.
			Vector3 scale = transform.localScale;
			scale.x = 0.2f;
			scale.z = 0.2f;
			transform.localScale = scale;
		}
	}
	public void OnTriggerStay(Collider nesne)
	{	
		if( nesne.gameObject.tag == "Topp")
		{
			Vector3 scale = transform.localScale;
			scale.x = 0.1f;
			scale.z = 0.1f;
			transform.localScale = scale;
		}
	}
	
	public void OnTriggerExit(Collider nesne)
	{	
		if( nesne.gameObject.tag == "Topp")
		{
			Vector3 scale = transform.localScale;
			scale.x = 0.1f;
			scale.z = 0.1f;
			transform.localScale = scale;
		}
	}
}
