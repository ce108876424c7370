using UnityEngine;

public class Killzone : MonoBehaviour {

	public Collider playerCollider;
	public Timer timerScript;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any entering collider ends a run still going as a loss, whatever it is.
	/// </summary>
	void OnTriggerEnter(Collider playerCollider)
	{
		timerScript.gameOverLose ();
	}

}
