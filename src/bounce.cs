/*
 * When an object named "Sphere" collides with this one, each contact point pushes it back with an
 * impulse.
 */
using UnityEngine;

[System.Serializable]
public class bounce : MonoBehaviour {

	public GameObject other; 
	// Use this for initialization
	public void Start () { 
		other = GameObject.Find("Sphere"); 
	} 
	
	// Update is called once per frame
	public void Update () 
	{
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.gameObject.name == "Sphere")
		{
			foreach (ContactPoint contact in collision.contacts)
			{
				// The impulse points against the contact normal and is scaled by the puck's
				// current speed, so a faster puck is pushed back harder.
				contact.otherCollider.rigidbody.AddForce(-1 * contact.normal * contact.otherCollider.rigidbody.velocity.magnitude, ForceMode.Impulse);
			}
		}
	}

}
