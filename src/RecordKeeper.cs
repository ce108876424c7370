using UnityEngine;

public class RecordKeeper : MonoBehaviour {
	
	/// <summary>
	/// Static, so it survives scene reloads but resets when the application restarts.
	/// </summary>
	public static int recordTime = -1;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
