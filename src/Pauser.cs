/*
 * Toggles pause with the Start button unless the timer says the game ended, freezing time through
 * timeScale, and while paused draws a menu to resume, restart, go to the main menu or quit.
 */
using UnityEngine;

public class Pauser : MonoBehaviour {
	
	public bool paused = false;
	
	public Texture aTexture;
	public GUISkin Skin;
	
	public Timer timerScript;

	public float buttonWidth = 300.0f;
	public float buttonHeight = 100.0f;

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetButtonDown ("Start") && !timerScript.gameEnd)
		{
			paused = !paused;
		}
		
		//Restarts the game
		if (Input.GetButtonDown ("Restart")) 
		{
			// Restart reloads the play scene whether or not the game is paused.
			Application.LoadLevel("3D Scene 1");
		}
		
		if (paused) 
		{
			// Setting timeScale every frame keeps it tied to the flag; the GUI buttons only flip
			// the flag, which takes effect on the next Update.
			Time.timeScale = 0;
		}
		
		else 
		{
			Time.timeScale = 1;
		}
	}
	
	void OnGUI()
	{
		
		GUI.skin = Skin; 
		GUIStyle labelStyle = new GUIStyle("label");
		labelStyle.alignment = TextAnchor.MiddleCenter;

		// The menu shows only when the flag is set and time is already frozen.
		if (Time.timeScale == 0 && paused) 
		{


			// The backdrop covers a fixed 1280 by 720 area.
			GUI.Box(new Rect(0,0,1280,720), string.Empty);
			
			GUI.Label(new Rect((Screen.width - 300)/ 2, (Screen.height - 50) / 2 - 200, 300, 50), "Paused", labelStyle);
			if(GUI.Button( new Rect((Screen.width - buttonWidth)/ 2, (Screen.height - buttonHeight) / 2 - 100, buttonWidth, buttonHeight), "Resume")) 
			{
				paused = !paused;
			}
			//Restarts the game
			if(GUI.Button( new Rect((Screen.width - buttonWidth)/ 2, (Screen.height - buttonHeight) / 2, buttonWidth, buttonHeight), "Restart")) 
			{
				Application.LoadLevel("3D Scene 1");
			}
			//Returns to title screen
			if (GUI.Button (new Rect ((Screen.width - buttonWidth) / 2, (Screen.height - buttonHeight) / 2 + 100, buttonWidth, buttonHeight), "Main Menu"))
			{
				Application.LoadLevel("Start Screen");
				paused = !paused;
			}
			//Exits application
			if(GUI.Button( new Rect((Screen.width - buttonWidth) / 2, (Screen.height - buttonHeight) / 2 + 200, buttonWidth, buttonHeight), "Exit")) 
			{
				Application.Quit ();
			}
		}
	}
}
