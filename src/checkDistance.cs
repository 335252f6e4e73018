using UnityEngine;

/// <summary>
/// Sits on the parking point. Once rings_collect sets hitAllPoints, the car within 1 unit of the
/// point completes the level, unless it is already complete or over.
/// </summary>
public class checkDistance : MonoBehaviour
{
	public bool hitAllPoints = false;

	void Update ()
	{
		if (hitAllPoints && !GameManager.Instance.levelComplete && !GameManager.Instance.gameOver) {
			if (Vector3.Distance (play.playScript.mainPlayer.transform.position, transform.position) <= 1f)
				play.playScript.LevelComplete ();
		}
	}
}
