using UnityEngine;

public class PosZero : MonoBehaviour 
{

	void Start () 
	{
	
	}
	
	/// <summary>
	/// Moves the object to world x 0 and z 0, keeping its height.
	/// </summary>
	public void Zero()
	{
		transform.position = new Vector3 (0, transform.position.y, 0);	
	}


}
