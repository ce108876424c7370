/*
 * Cyan sphere matching the correct one, but entering it removes the sphere and cuts ten seconds
 * from the timer.
 */
using UnityEngine;

public class WrongSphere : MonoBehaviour {
	
	MeshRenderer sphereColor;
	
	public Timer timerScript;
	
	// Use this for initialization
	void Awake () {
		sphereColor = GetComponent<MeshRenderer> ();
		sphereColor.material.color = new Color (0.0f,1.0f,1.0f);
	}
	void Start () {
		
	}
	
	
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider playerCollider)
	{
		Destroy (gameObject);
		timerScript.timeOut = timerScript.timeOut - 10.0f;
	}
	
}
