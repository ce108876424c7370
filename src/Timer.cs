using UnityEngine; 

public class Timer : MonoBehaviour 
{
	public GUISkin Skin; 
	RecordKeeper recordScript;
	
	public bool displayMenu = false;
	public bool playerLose = false;
	public bool playerWin = false;
	public bool gameEnd = false;
	
	public bool newRecord = false;
	
	// The amount of time, in seconds, that the player has before being caught
	public float timeOut = 60;
	
	// The amount of time remaining following a player win, rounded down to the nearest whole second.
	int displayedTime = 0;
	
	public float buttonWidth = 500.0f;
	public float buttonHeight = 75.0f;
	
	public float vOffsetTop = 200.0f;
	
	void Update () 
	{ 
		// Decrement the timer
		timeOut -= Time.deltaTime; 
		
		// If the timer runs out, call gameOverLose, which ends the game. OnGUI displays a menu meant to restart the game.
		if (timeOut < 0 && !gameEnd) 
		{
			gameOverLose ();
		} 
	}
	
	void OnGUI( ) 
	{ 
		// Apply the shared skin, used so everyone is using the same font.
		GUI.skin = Skin; 
		GUIStyle labelStyle = new GUIStyle("label");
		labelStyle.alignment = TextAnchor.MiddleCenter;
		
		// Format the time amount to show as a whole number
		displayedTime = (int)timeOut; 
		string stringTime = displayedTime.ToString ();
		
		// Display how much time remains on the timer.
		// Don't display on end screen.
		if (!gameEnd) 
		{
			GUI.Label (new Rect ((Screen.width - 80) / 2, (Screen.height - 50) / 2 - vOffsetTop, 80, 50), stringTime, labelStyle);
		}
		
		// End-of-game display.
		if(displayMenu) 
		{
			GUI.Box(new Rect(0,0,1280,720), string.Empty);
			// If the player loses, display GameOver. Otherwise display Escaped.
			if (playerLose && !playerWin) 
			{
				GUI.Label(new Rect((Screen.width - 500)/ 2, (Screen.height - 50) / 2 - 200, 500, 50), "Game Over",labelStyle);
			}
			
			// If the player wins and beats the time record, "New Record!" followed by the remaining seconds are displayed.
			// If the player wins, but does not beat the record, "Escaped!" is displayed.
			if(playerWin && !playerLose) 
			{
				if (newRecord) 
				{
					GUI.Label(new Rect((Screen.width - 300)/ 2, (Screen.height - 200) / 2 - 200, 300, 300), "New Record! " + '\n' + RecordKeeper.recordTime + " seconds remaining!", labelStyle);
				}
				else 
				{
					GUI.Label(new Rect((Screen.width - 300)/ 2, (Screen.height - 50) / 2 - 200, 300, 50), "Escaped!", labelStyle);
				}
			}
			
			// Allows the player to loop or return to the menu.
			if(GUI.Button( new Rect((Screen.width - buttonWidth)/ 2, (Screen.height - buttonHeight) / 2, buttonWidth, buttonHeight), "Restart")) 
			{
				Application.LoadLevel("3D Scene 1");
			}
			if (GUI.Button (new Rect ((Screen.width - buttonWidth) / 2, (Screen.height - buttonHeight) / 2 + 100, buttonWidth, buttonHeight), "Main Menu"))
			{
				Application.LoadLevel("Start Screen");
			}
		}
	} 
	
	public void gameOverLose() 
	{
		// A run that has already ended keeps its result.
		if (gameEnd) 
		{
			return;
		}
		playerLose = true;
		gameEnd = true;
		displayMenu = true; 
	}
	
	/// <summary>
	/// Uses displayedTime from the last GUI pass, so the record is the whole seconds last shown on
	/// screen.
	/// </summary>
	public void gameOverWin() 
	{
		if (gameEnd) 
		{
			return;
		}
		playerWin = true;
		gameEnd = true;
		displayMenu = true;
		// Strictly greater, so tying the record does not show 'New Record'; the first win beats -1
		// even with 0 seconds left.
		if (displayedTime > RecordKeeper.recordTime) 
		{
			newRecord = true;
			RecordKeeper.recordTime = displayedTime;
		}
	}
}
