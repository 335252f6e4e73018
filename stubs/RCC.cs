// Stand-in for the car controller asset (RCC): the flags that the game's scripts set. It drives
// nothing; the host moves the car.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl;
}

public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;

	/// <summary>
	/// Keeps the car that the camera follows.
	/// </summary>
	public void SetPlayerCar (GameObject player)
	{
		playerCar = player;
	}
}

/// <summary>
/// One shared settings object for the run.
/// </summary>
public class RCC_Settings
{
	public static readonly RCC_Settings instance = new RCC_Settings ();
	public bool useSteeringWheelForSteering;
}
