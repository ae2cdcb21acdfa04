/*
 * Shows "Player" and the player score in red at size 35 during single-player mode, and empty text
 * otherwise; singlePlayerMenager copies point in every frame.
 */
using UnityEngine;

[System.Serializable]
public class PlayerText : MonoBehaviour {

	public void Start () 
	{
	}

	public int point;
	public void Update () 
	{
		GameObject menuObject = GameObject.Find ("Menu");
		menu gameMenu = (menu)menuObject.GetComponent (typeof(menu));
		guiText.material.color = Color.red;

		guiText.fontSize = 35;
		if (!gameMenu.singlePlayer)
						guiText.text ="";
		if(gameMenu.singlePlayer)
						guiText.text = "Player" + "  "+point;
	}
	
}
