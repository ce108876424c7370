/*
 * Yellow door that calls the timer's win when any collider enters while the shared key count is
 * exactly three.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {

	public KeyCount keyScript;
	public Collider playerCollider;
	public Timer timerScript;
	MeshRenderer cubeColor;

	// Use this for initialization
	void Awake () {
		cubeColor = GetComponent<MeshRenderer> ();
		cubeColor.material.color = new Color (1.0f, 1.0f, 0.0f);
	}
	
	void OnTriggerEnter(Collider playerCollider)
	{
		if (keyScript.keyCount == 3) {
			timerScript.gameOverWin();
		}
	}

}
