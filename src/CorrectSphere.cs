/*
 * Colours itself cyan on wake; any collider entering its trigger removes this sphere and destroys
 * the linked cage object.
 */
using UnityEngine;

public class CorrectSphere : MonoBehaviour {

	MeshRenderer sphereColor;

	public CageDestroy cageScript;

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
		cageScript.destroyCage ();
	}

}
