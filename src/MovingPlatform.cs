/*
 * Slides the platform's rigidbody between two marker transforms at a set speed, switching target
 * once within one physics step's travel.
 */
using UnityEngine;
public class MovingPlatform : MonoBehaviour
{
	[SerializeField]private Transform platform;
	[SerializeField]private Transform startTransform;
	[SerializeField]private Transform endTransform;
	[SerializeField]private float platformSpeed;
	
	private Vector3 direction;
	private Transform destination;
	
	private void Start()
	{
		// It heads to the start marker first, from wherever it was placed.
		SetDestination(startTransform);
	}
	
	private void FixedUpdate()
	{
		platform.GetComponent<Rigidbody>().MovePosition(platform.position + direction * platformSpeed * Time.fixedDeltaTime);
		// The threshold is one step's travel; at speed 2 and a 0.02 step it switches within 0.04
		// units.
		if (Vector3.Distance(platform.position, destination.position) < platformSpeed * Time.fixedDeltaTime)
		{
			SetDestination(destination != startTransform ? startTransform : endTransform);
		}
	}
	private void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawWireCube(startTransform.position, platform.localScale);
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(endTransform.position, platform.localScale);
	}
	private void SetDestination(Transform dest)
	{
		destination = dest;
		direction = (destination.position - platform.position).normalized;
	}
}
