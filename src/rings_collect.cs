/*
 * Trigger logic for the rings the car drives through. Each touched ring hides itself and reveals
 * the next one, found by name under the current level's object. The end ring marks the parking
 * point's checkDistance as having all points hit.
 */
using UnityEngine;

public class rings_collect : MonoBehaviour {
	bool once;
	GameObject nextRing;
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			if(gameObject.tag == "pointEnd")
			{
				gameObject.SetActive(false);
				play.playScript.parkingPoint.GetComponent<checkDistance>().hitAllPoints=true;
			}
			else if(gameObject.tag == "point")
			{
		
				// The next ring is found by count: after the first ring rings_collected is 1, so
				// "point (2)" under "Level" plus the saved level is activated. When no such child
				// exists, no further ring appears.
				GameManager.Instance.rings_collected ++;
				if(GameObject.Find("Level"+PlayerPrefs.GetInt("levelConditions")).transform.Find("point ("+(GameManager.Instance.rings_collected+1)+")"))
				{
					nextRing=GameObject.Find("Level"+PlayerPrefs.GetInt("levelConditions")).transform.Find("point ("+(GameManager.Instance.rings_collected+1)+")").gameObject;
				}
				else
				{
					nextRing=null;
				}
				if(nextRing)
				{
					nextRing.SetActive(true);
				}

				gameObject.SetActive(false);
			}

		}
	}
}
