/*
 * Each frame casts a ray from the main camera through the mouse. When the ray hits an object
 * tagged "masa", it stores the hit point in movePlayer.hedef, which is the spot the player paddle
 * follows.
 */
using UnityEngine;

[System.Serializable]
public class cameraClick : MonoBehaviour
{
	public RaycastHit hit;
	// Update is called once per frame
	public void Update () 
	{

	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
		if (Physics.Raycast(ray, out hit)) { 
			if( hit.collider.gameObject.tag == "masa"){
			movePlayer.hedef = hit.point;
		}
		}

	}
}
