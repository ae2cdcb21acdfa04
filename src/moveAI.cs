/*
 * Moves the AI paddle toward a target derived from the puck named "Sphere" and strikes the puck
 * when it comes within reach. Start sets the Lerp rate from the saved difficulty: 1.75, 3 or 4.
 * Any other stored value leaves speed at its inspector value.
 */
using UnityEngine;


[System.Serializable]
public class moveAI : MonoBehaviour {
   
    public GameObject other;
    public float dist;

	public float speed;

	// Use this for initialization
	public void Start () { 
        other = GameObject.Find("Sphere");
		if (PlayerPrefs.GetString ("difficult") == "easy") 
						speed = 1.75f;
		if (PlayerPrefs.GetString ("difficult") == "medium")
						speed = 3;
		if (PlayerPrefs.GetString ("difficult") == "hard")
						speed = 4;
    } 
	
	// Update is called once per frame
	public void Update () 
	{ 
		float Z;float X ;
		// A puck on the player's half or past 4.53 sends the paddle to its home spot; between
		// them the paddle follows it.
		if (other.transform.position.z <= 2.501352f) 
		{
			X = 1.20173f;
			Z = 4.933f; 
		}
		else if (other.transform.position.z >= 4.53f)
		{ 
			X = 1.20173f;
			Z = 4.953f; 


		}
		else {
			Z = other.transform.position.z;
			// Maps puck x onto the paddle's narrower range; for example, puck x 1.87 gives 0.7198
			// + 0.7820 = 1.5018.
			X = 0.7197867f+other.transform.position.x*0.7819729f/1.87f;
		}
		Vector3 heading = new Vector3 (X , transform.position.y, Z); 
		// Lerp with t = speed*deltaTime closes a fixed share of the gap each frame, for example 5%
		// at speed 3 and 60 fps.
		transform.position = Vector3.Lerp (transform.position,heading, speed * Time.deltaTime);   
		// Reach grows with puck speed; at 6 units/s it is 0.4 on the player's half and 0.25
		// otherwise.
		if(other.transform.position.z <= 2.501352f)
			dist = 0.3f + other.rigidbody.velocity.magnitude/60;
		else dist = 0.15f + other.rigidbody.velocity.magnitude/60;
		
		// dir runs flat from the paddle to the puck and is not normalized, so the impulse also
		// grows with distance.
		Vector3 dir = new Vector3 ((transform.position.x-other.transform.position.x)*-1,0,(transform.position.z - other.transform.position.z)*-1);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast (transform.position, dir, out hit, dist)) {
			if (hit.collider.gameObject.name == "Sphere") 
			{ 
				// The impulse adds speed+5 to the puck's speed, so harder levels hit harder.
				other.rigidbody.AddForce(dir * (other.rigidbody.velocity.magnitude + (speed +5)), ForceMode.Impulse); 
			}   
		}
	} 

}
