/*
 * Stores the key total the pickups raise and shows it as a centred label, raised by vOffsetTop,
 * until the timer reports the game ended.
 */
using UnityEngine;

public class KeyCount : MonoBehaviour {

	public int keyCount;
	public int vOffsetTop;
	public GUISkin Skin;
	public Timer timerScript;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		GUI.skin = Skin; 

		GUIStyle labelStyle = new GUIStyle("label");
		labelStyle.alignment = TextAnchor.MiddleCenter;
		
		string stringKeyCount = keyCount.ToString ();
		if (!timerScript.gameEnd) 
		{
			// At 1280 pixels wide, x is (1280 - 500) / 2 = 390.
			GUI.Label (new Rect ((Screen.width - 500) / 2, (Screen.height - 50) / 2 - vOffsetTop, 500, 50), "Keys collected (out of 3): " + stringKeyCount, labelStyle);
		}
	}
}
