/*
 * Draws the menu each OnGUI call and holds the mode flags that the other scripts read from the
 * object named "Menu". The "Single Player" button opens the difficulty choice. Picking easy,
 * medium or hard saves it in PlayerPrefs under "difficult", which moveAI reads in Start, and turns
 * singlePlayer on. "exit game" turns it off, and singlePlayerMenager then destroys the paddles and
 * zeroes the scores.
 */
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour {

	/////menu sahnesi
	public float btnX;
	public float btnY;
	public float btnH; 
	public float btnW;
	public bool refreshing;
	public string stringToEdit = "Player Name";
	public bool selectLevelDIfficult;
	public string gameName = "";
	public HostData[] hostData ;
	public GameObject ClientPrefab;
	public GameObject ServerPrefab;
	public bool singlePlayer;
	public bool start;

	public void Start ()
	{
		// Button sizes are fractions of the screen width, so they scale with resolution.
		btnX = Screen.width * 0.1f;
		btnY = Screen.width * 0.1f; 
		btnH = Screen.width * 0.1f;
		btnW = Screen.width * 0.3f;
	}
	public void Update ()
	{
		
	}
	public void OnGUI ()
	{
		if(selectLevelDIfficult)
		{
			// The three difficulty buttons stack vertically, btnH apart, centred horizontally
			// around the screen middle.
			if(GUI.Button(new Rect(Screen.width / 2 - btnW/2 , Screen.height / 2 - btnH , btnW , btnH), "easy"))
			{
				PlayerPrefs.SetString("difficult" , "easy");
				selectLevelDIfficult = false;
				singlePlayer = true;
			}
			if(GUI.Button(new Rect(Screen.width / 2 - btnW/2 , Screen.height / 2  , btnW , btnH), "medium"))
			{
				PlayerPrefs.SetString("difficult" , "medium");
				selectLevelDIfficult = false;
				singlePlayer = true;
			}
			if(GUI.Button(new Rect(Screen.width / 2 - btnW/2 , Screen.height / 2 + btnH, btnW , btnH), "hard"))
			{
				PlayerPrefs.SetString("difficult" , "hard");
				selectLevelDIfficult = false;
				singlePlayer = true;
			}
		}
		if(singlePlayer)
		{
			if(GUI.Button(new Rect(50f, 50f, 120f, 80f), "exit game"))
			{
				singlePlayer = false;
			}
		}

		// Because of short-circuit evaluation, this button is neither drawn nor clickable while
		// either flag is set.
		if(!singlePlayer && !selectLevelDIfficult && GUI.Button(new Rect(Screen.width / 2 - btnW/2  , Screen.height / 2 + btnH, btnW , btnH), "Single Player"))
		{ 
			selectLevelDIfficult = true;
		}

		
	}


	

}
