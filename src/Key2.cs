/*
 * Red pickup that counts like the other keys, then sends the entering object to the world origin.
 */
using UnityEngine;

public class Key2 : MonoBehaviour {

	public KeyCount keyScript;
	public Collider playerCollider;

	AudioClip keySound;
	AudioSource source;
	GameObject GreenKey;
	MeshRenderer cubeColor;
	BoxCollider cubeCollider;

	// Use this for initialization
	void Awake () {
		GreenKey = GameObject.Find ("GreenKey");
		source = GetComponent<AudioSource> ();
		cubeCollider = GetComponent<BoxCollider> ();
		cubeColor = GetComponent<MeshRenderer> ();
		cubeColor.material.color = new Color (1.0f, 0.0f, 0.0f);
	}
	
	void OnTriggerEnter(Collider playerCollider)
	{
		source.Play ();
		keyScript.keyCount++;
		cubeColor.enabled = false;
		cubeCollider.enabled = false;
		// The parameter hides the public field of the same name, so the object that entered is the
		// one moved to (0, 0, 0).
		playerCollider.transform.position = new Vector3 (0, 0, 0);

	}


}
