/*
 * Draws one centred Exit button, shifted down by offsetV, that quits the application when clicked.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

	public GUISkin Skin; 
	public float offsetV;
	public float width = 300.0f;
	public float height = 100.0f;

	void OnGUI()
	{
		GUI.skin = Skin; 
		
		if (GUI.Button (new Rect ((Screen.width - width) / 2, (Screen.height - height) / 2 + offsetV, width, height), "Exit")) 
		{
			Application.Quit ();
		}
	}

}
