using UnityEngine;

public class Rotate : MonoBehaviour {

	public int speed = 50;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//grab the axis around which we want to rotate
		Vector3 axis = Vector3.back;
		
		//since rotating is constant, we can pull deltaTime in here
		float rotateBy = speed * Time.deltaTime;
		
		// speed is degrees per second about -Z; 50 at 60 fps turns about 0.83 degrees per frame.
		transform.Rotate(axis * rotateBy);
	}
}
