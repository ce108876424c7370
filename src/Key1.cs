/*
 * Green pickup that, on trigger entry, plays its sound, adds one to the shared key count and hides
 * itself.
 */
using UnityEngine;

public class Key1 : MonoBehaviour {

	public KeyCount keyScript;
	public Collider playerCollider;

	AudioClip keySound;
	AudioSource source;
	GameObject RedKey;
	MeshRenderer cubeColor;
	BoxCollider cubeCollider;

	// Use this for initialization
	void Awake () {
		RedKey = GameObject.Find("RedKey");
		source = GetComponent<AudioSource> ();
		cubeCollider = GetComponent<BoxCollider> ();
		cubeColor = GetComponent<MeshRenderer> ();
		cubeColor.material.color = new Color (0.0f, 1.0f, 0.0f);
	}
	
	void OnTriggerEnter(Collider playerCollider)
	{
		source.Play();
		keyScript.keyCount++;
		cubeColor.enabled = false;
		// Disabling the collider stops a second entry from counting the key again.
		cubeCollider.enabled = false;
	}


}
