using UnityEngine;

public class RotateAround : MonoBehaviour {
	
	public int speed = 50;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Looked up by name each frame; if no object is named Sphere the next line throws.
		GameObject target = GameObject.Find ("Sphere");

		// Spin the object around the target at speed degrees/second.
		transform.RotateAround (target.transform.position, Vector3.forward, speed * Time.deltaTime);
	}
}
