/*
 * Each frame moves the object sideways at speed units per second, then turns it to face target.
 */
using UnityEngine;

public class Look_At : MonoBehaviour 
{
	public Transform target;
	public float speed = 3.0f;
	
	void Start() 
	{

	} 
	
	void Update() 
	{
		// Translate uses local axes, so this step runs sideways to the current view of target.
		transform.Translate(Vector3.right * speed * Time.deltaTime);
		transform.LookAt(target);
	
	} 
}
