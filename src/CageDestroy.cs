using UnityEngine;

public class CageDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void destroyCage ()
	{
		// Removing the cage object also removes every child it owns, so anything parented under it
		// disappears with it.
		Destroy (gameObject);
	}

}
