/*
 * Blinks the mesh forever: hidden 0.5 s, then shown 0.5 s.
 */
using UnityEngine;

public class PointBlink : MonoBehaviour 
{

	void Start () {
			FadeIn();
	}

	void Update () {

	}
	/// <summary>
	/// FadeIn and FadeOut schedule each other with Invoke, so the loop runs with no Update code.
	/// </summary>
	void FadeIn()
	{
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		Invoke ("FadeOut",0.5f);	
	}

	void FadeOut()
	{
		gameObject.GetComponent<MeshRenderer>().enabled = true;
		Invoke ("FadeIn",0.5f);	
	}
}
