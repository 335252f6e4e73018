/*
 * Runs the level's countdown and the pause-screen buttons. While the level has started and is not
 * paused, Update subtracts frame time from count and writes it to the timer text. Once count
 * reaches zero, it hides the controls, slides in the game over screen and freezes the car, and
 * unityAdd then shows an ad and stuck stops time. The other methods pause the game, toggle the
 * car's back camera through play.playScript.backCamOn, and switch RCC_Settings between wheel and
 * arrow steering, updating the pause screen's sprites to match.
 */
using UnityEngine;

using DG.Tweening;
public class tk2dcam : MonoBehaviour {
	public  tk2dTextMesh timer;
	public float count=200;
	void Start () 
	{
		
	}
	void Update () 
	{
		// The flags in this test keep the time-out from firing after a completed level, after a
		// game over, while paused, or before start_level has run.
		if( count <= 0 && !GameManager.Instance.gameOver && !GameManager.Instance.levelComplete && play.playScript.levelStarted && !GameManager.Instance.pause )
		{
			play.playScript.HideControlles();
			iTween.MoveTo (GameObject.Find ("game_over_screen"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "unityAdd", "oncompletetarget", gameObject));
			play.playScript.mainPlayer.GetComponent<Rigidbody>().isKinematic = true;
		}
		if(!GameManager.Instance.pause && play.playScript.levelStarted)
		{
			if(count>0)
			{
				count -= Time.deltaTime;
				// A remaining time of 125.4 s is shown as 02:05. count can drop slightly below 0 on
				// its last step, so it stops at 0 and the timer ends on 00:00.
				if(count<0)
					count=0;
				float minutes = Mathf.FloorToInt(count / 60);  
				float seconds = Mathf.FloorToInt(count % 60);
				timer.text = string.Format("{0:00}:{1:00}", minutes, seconds); 
			}
		}
	}

	void unityAdd()
	{
		TsAdsManager.ShowUnityAd ();
		Invoke("stuck",0.1f);
	}

	void stuck()
	{
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	public void changeCam () 
	{

	}


	/// <summary>
	/// Pausing is refused after game over or completion. The car is made kinematic so physics holds
	/// it still, and stuck freezes time once the pause screen arrives 0.25 s later.
	/// play.resume_game undoes each of these steps.
	/// </summary>
	void pause_game(){
		if( !GameManager.Instance.gameOver && !GameManager.Instance.levelComplete )
		{
			GameManager.Instance.pause=true;
			play.playScript.mainPlayer.GetComponent<Rigidbody>().isKinematic=true;
			play.playScript.HideControlles();
			iTween.MoveTo(GameObject.Find("pause_screen"),iTween.Hash("y",0f,"time",0.25f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","stuck","oncompletetarget",gameObject));
		}
	}

	/// <summary>
	/// Flips backCamOn together with the camera's active state so the two stay in step, which
	/// ShowControlles relies on.
	/// </summary>
	void BackCamera()
	{
		if (play.playScript .backCamOn) {
		
			play.playScript.mainPlayer.transform.Find ("BackCamera").gameObject.SetActive (false);
			play.playScript .backCamOn = false;

		} else 
		{
			play.playScript.mainPlayer.transform.Find ("BackCamera").gameObject.SetActive (true);
			play.playScript .backCamOn = true;
		}

	}
	void SteeringOn()
	{
		RCC_Settings.instance.useSteeringWheelForSteering = true;
		GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("stearing"));
		GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("R_Ldull"));

	}
	void RightLeftOn()
	{
		RCC_Settings.instance.useSteeringWheelForSteering = false;
		GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("SteerControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("stearingdull"));
		GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("pause_screen").transform.Find ("RightLeftControlles").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("R_L"));

	}


}
