/*
 * Shows the session's best remaining time held in RecordKeeper's static field, or a placeholder
 * while that field is still negative.
 */
using UnityEngine;

public class RecordDisplay : MonoBehaviour {
	
	public GUISkin Skin; 
	RecordKeeper recordScript;
	public float width = 300.0f;
	public float height = 100.0f;
	public float offsetV = 300.0f;

	void OnGUI()
	{
		GUI.skin = Skin; 
		GUIStyle labelStyle = new GUIStyle("label");
		labelStyle.alignment = TextAnchor.MiddleCenter;
		
		// A negative value means no record; 0 counts as a real record.
		if (RecordKeeper.recordTime < 0) 
		{
			GUI.Label (new Rect ((Screen.width - width) / 2, (Screen.height - height) / 2 + offsetV, width, height), "No record set yet this session.", labelStyle);
		} 
		else 
		{
			GUI.Label (new Rect ((Screen.width - width) / 2, (Screen.height - height) / 2 + offsetV, width, height), "Record this session: " + RecordKeeper.recordTime + " seconds remaining.", labelStyle);
		}
	}
}
