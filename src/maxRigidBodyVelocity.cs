/*
 * Runs on the puck each frame. It returns the puck to a fixed reset position with zero velocity
 * when it leaves the table bounds or when single-player mode is off. It holds the puck still for
 * one second after it enters a goal trigger, and it caps the puck's speed at 9.5. Entering a goal
 * sets AiP or PlayerP and restarts the shared static waitTime. When that runs out, the puck is
 * placed and the static puanver flag stays on until singlePlayerMenager counts the point.
 */
using UnityEngine;

[System.Serializable]
public class maxRigidBodyVelocity : MonoBehaviour {

	public bool  AiP = false; 
	public bool  PlayerP = false;
	[System.NonSerialized]
	public static bool puanver = false;
	[System.NonSerialized]
	public static float waitTime = 1;

	public void Update () 
	{
GameObject menuObject = GameObject.Find ("Menu");
		menu gameMenu = (menu)menuObject.GetComponent (typeof(menu));

		// The bounds are x outside -1 to 2.8 or, below, z outside -1 to 6.
		if (transform.position.x < -1 || transform.position.x >2.8) {
			rigidbody.velocity = Vector3.zero;
			transform.position = new Vector3 (1.20771f, -0.6453364f , 1.244508f);
						
				}
		if (transform.position.z < -1 || transform.position.z > 6) {
			rigidbody.velocity = Vector3.zero;
			transform.position = new Vector3 (1.20771f, -0.6453364f , 1.244508f);
		}
		

		if (!gameMenu.singlePlayer) {
						rigidbody.velocity = Vector3.zero;
						transform.position = new Vector3 (1.20771f, -0.6453364f, 1.244508f);
				}
		
		////////// puan vermesi için aideffect süresi
		if (AiP )
		{
			
			waitTime -= Time.deltaTime;
			rigidbody.velocity = Vector3.zero;
			// After the pause the puck reappears, and puanver lets singlePlayerMenager award one
			// point and clear AiP.
			if (waitTime < 0) 
			{
				transform.position = new Vector3 (1.20771f, -0.6453364f, 1.244508f);
				puanver =true;
			}
		}  
		if (PlayerP)
		{
			
			rigidbody.velocity = Vector3.zero;
			waitTime -= Time.deltaTime; 
			if (waitTime < 0) 
			{ 
 
				// A player goal places the puck at z 3.431422 instead of 1.244508, so the restart
				// side differs from the AiP case.
				transform.position = new Vector3 (1.20771f, -0.6453364f, 3.431422f);
				puanver = true;
			}
		}
		//////// max velocity 
		if (rigidbody.velocity.magnitude > 9.5f)
			rigidbody.velocity = rigidbody.velocity.normalized * 9.5f;
	}

    public void OnTriggerEnter(Collider other)
    {
		if (other.collider.gameObject.name == "GOALai")
        {
			

			AiP = true;
			// Resetting to 1 gives each goal entry a full second of pause.
			waitTime=1;
        }
		if (other.collider.gameObject.name == "GOALplayer")
		{
			
 			PlayerP = true;
			waitTime=1;
        }
    }
}
