/*
 * Shows "Ai" and the AI score in red at size 35 while the menu is in single-player mode, and blank
 * text otherwise; singlePlayerMenager writes point every frame.
 */
using UnityEngine;

[System.Serializable]
public class AiText : MonoBehaviour {
	public int point;
	public void Start () {
	}

	public void Update () {
		GameObject menuObject = GameObject.Find ("Menu");
		menu gameMenu = (menu)menuObject.GetComponent (typeof(menu));
		guiText.material.color = Color.red;
	
		guiText.fontSize = 35;
		if (!gameMenu.singlePlayer)
			guiText.text =string.Empty;
		if(gameMenu.singlePlayer)
			guiText.text = "Ai" + "  "+point;
	}
	}
