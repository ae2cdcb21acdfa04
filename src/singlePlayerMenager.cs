/*
 * Runs the single-player match each frame. It finds the menu, score texts, paddles and puck by
 * name, copies the scores to the texts, turns the puck's goal flags into points, and spawns or
 * removes the paddles as the menu mode changes. Leaving the mode shows the cursor, zeroes both
 * scores and destroys both clones.
 */
using UnityEngine;



[System.Serializable] 
public class singlePlayerMenager : MonoBehaviour {
	
	public GameObject PlayerPrefab;
	public GameObject AIPrefab;


	public int pointAI ;
	public int pointPlayer ;
	

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		Application.targetFrameRate = 60;
		GameObject menuObject = GameObject.Find ("Menu");
		GameObject playerTextObject = GameObject.Find ("PlayerText");
		GameObject aiTextObject = GameObject.Find ("AiText");
		// Instantiated copies get "(Clone)" appended to the prefab name, so these lookups depend
		// on the prefab names.
		GameObject player = GameObject.Find ("Player(Clone)");
		GameObject ai = GameObject.Find ("AI(Clone)");
		GameObject Sphere = GameObject.Find ("Sphere");
		AiText aiText = (AiText)aiTextObject.GetComponent (typeof(AiText));
		PlayerText playerText = (PlayerText)playerTextObject.GetComponent (typeof(PlayerText));
		menu gameMenu = (menu)menuObject.GetComponent (typeof(menu));
		maxRigidBodyVelocity rigi = (maxRigidBodyVelocity)Sphere.GetComponent (typeof(maxRigidBodyVelocity));
		// Scores are copied before this frame's increments, so a new point appears one frame
		// later.
		playerText.point = pointPlayer;
		aiText.point = pointAI;
					// AiP stays true until puanver turns on after the pause, so exactly one point
					// is given per goal, and both flags are cleared here.
					if (rigi.AiP && maxRigidBodyVelocity.puanver) {
						
						// Clearing the goal flag here stops the puck's pause block, and clearing
						// puanver prevents a second count.
						pointAI++;
						maxRigidBodyVelocity.puanver= false;
						rigi.AiP = false;
						}
					if (rigi.PlayerP && maxRigidBodyVelocity.puanver) {
						
						pointPlayer++;
						maxRigidBodyVelocity.puanver= false;
						rigi.PlayerP = false;
						}
						bool start = false;
		// Spawning depends only on the player clone, so no second pair is created while it exists.
		if(gameMenu.singlePlayer && player == null)
			start= true;
						if(!gameMenu.singlePlayer && player !=null )
						{
						Screen.showCursor = true;
						pointPlayer = 0;
						pointAI = 0;
						Destroy(player);
							Destroy(ai);
						}	
						if(start)
						{
							
							// The player paddle starts at z 0.3 and the AI at z 4.72928, at
							// opposite ends along z.
							Instantiate(PlayerPrefab,new Vector3(1.20173f, -0.6184071f , 0.3f),Quaternion.identity);
						
							Instantiate(AIPrefab,new Vector3(1.20173f, -0.6184071f   ,4.72928f),Quaternion.identity);
							start= false;
							
		}
	}
	
}
