/*
 * Blue pickup that, on trigger entry, plays its sound, raises the shared key count by one and
 * hides its mesh.
 */
using UnityEngine;

public class Key3 : MonoBehaviour {

	public KeyCount keyScript;
	public Collider playerCollider;

	AudioClip keySound;
	AudioSource source;
	GameObject BlueKey;
	MeshRenderer cubeColor;
	BoxCollider cubeCollider;

	// Use this for initialization
	void Awake () {
		BlueKey = GameObject.Find ("BlueKey");
		source = GetComponent<AudioSource> ();
		cubeCollider = GetComponent<BoxCollider> ();
		cubeColor = GetComponent<MeshRenderer> ();
		cubeColor.material.color = new Color (0.0f, 0.0f, 1.0f);
	}

	void OnTriggerEnter(Collider playerCollider)
	{
		source.Play ();
		keyScript.keyCount++;
		cubeColor.enabled = false;
		// With the box collider off, no further entry can add to the count.
		cubeCollider.enabled = false;
	}


}
