/*
 * Drives the player paddle. hareket picks the hit strength from whether the paddle moved, a short
 * ray toward the puck pushes it when in reach, and in single-player mode the paddle follows the
 * static hedef that cameraClick sets. The static hedef is shared by every instance.
 */
using UnityEngine;

[System.Serializable]
public class movePlayer : MonoBehaviour {

	public GameObject other;
	public float dist;
	[System.NonSerialized]
	public static Vector3 hedef; 
	public Vector3 oldpos;
	public float mesafe;
	public bool move;
	float hiz = 3;
	/// <summary>
	/// Speed hiz is 20 on frames where the paddle moved; otherwise 3.
	/// </summary>
	public void hareket() {
			
			// oldpos is updated only after this comparison, so mesafe is the movement since the
			// previous call.
			mesafe = Vector3.Distance(oldpos, transform.position);
		if (mesafe != 0)
			move = true;
				else
						move = false;
		if (move)
						hiz = 20;
				else
						hiz = 3;
			oldpos = transform.position;
				
	} 
	// Update is called once per frame
	public void Update () 
	{
	
		// hareket runs before this frame's placement, so it sees the move made at the end of the
		// previous Update.
		hareket ();
		GameObject menuObject = GameObject.Find ("Menu");
		menu gameMenu = (menu)menuObject.GetComponent (typeof(menu));
		other = GameObject.Find("Sphere");  


		Vector3 dir = new Vector3((transform.position.x-other.transform.position.x)*-1,0,(transform.position.z - other.transform.position.z)*-1);
							// Moving the mouse up lengthens the reach; for example, Mouse Y 0.8
							// and puck speed 8 give 0.3+0.1+0.1 = 0.5, or 0.15+0.1 = 0.25 without
							// upward motion.
							if(Input.GetAxis("Mouse Y")>0) 
								dist = 0.3f + (Input.GetAxis("Mouse Y")/8) + other.rigidbody.velocity.magnitude/80;
								else dist = 0.15f + other.rigidbody.velocity.magnitude/80;
								
					
							RaycastHit hit = new RaycastHit();
							Debug.DrawRay(transform.position, dir, Color.green);
							if( Physics.Raycast(transform.position, dir, out hit, dist)) 
							{
								// Only a hit on "Sphere" receives the impulse, sized as puck speed
								// plus hiz, which is 20 after a moving frame and 3 otherwise.
								if(hit.collider.gameObject.name =="Sphere")

								other.rigidbody.AddForce(dir * (other.rigidbody.velocity.magnitude+hiz), ForceMode.Impulse);
							}   
							if(gameMenu.singlePlayer)
							{
								// The cursor stays hidden during play; singlePlayerMenager shows
								// it again when the mode ends.
								Screen.showCursor= false;
								// x follows hedef only when the mouse x is strictly inside the
								// screen width; otherwise the paddle keeps its x.
								if (Input.mousePosition.x <= 0)
								{ }
						else								
								if (Input.mousePosition.x >= Screen.width)
								{
									//Mouse outside view right
								}
								else							
								//Mouse inside width, update horizontal
				transform.position = new Vector3(
						hedef.x,
						transform.position.y,
						transform.position.z);
								
								// z follows hedef.z plus 0.5 only when the mouse y is strictly
								// inside the screen height.
								if (Input.mousePosition.y <= 0)
								{
									//Mouse below view
								}
								else						
						if (Input.mousePosition.y >= Screen.height)
						
								{
									//Mouse above the view
								}
								else	
								{
									//Mouse inside height, update vertical
				transform.position = new Vector3(
						transform.position.x,
						transform.position.y,
						hedef.z+0.5f);
						
									
					
								}
								}
	}
	
}
