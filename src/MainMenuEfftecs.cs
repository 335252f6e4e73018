/*
 * Runs the main menu. It slides the Play and RateUs buttons in, spins the logo into place, and
 * handles the exit dialog. Opening the dialog, by Escape or exit, sets btnPress, which blocks
 * play, the store link and rating until btnNo closes it again.
 */
using UnityEngine;

public class MainMenuEfftecs : MonoBehaviour {
	
	private bool btnPress;
	
	void Start () 
	{	
		Time.timeScale = 1;
		
		iTween.MoveTo (GameObject.Find ("Play"), iTween.Hash ("x", 2.75f, "time", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo (GameObject.Find ("RateUs"), iTween.Hash ("x", -2.75f, "time", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find ("Logo"), iTween.Hash("x",-1.99f,"y",0.97f,"time",1.1f,"delay",0f,"islocal",true,"easetype", iTween.EaseType.linear));
		// 1080 degrees is three full turns over the same 1.1 s as the logo's move.
		iTween.RotateTo(GameObject.Find ("Logo"), iTween.Hash("z",1080f,"time",1.1f,"delay",0f,"islocal",true,"easetype", iTween.EaseType.linear));
		
		AudioListener.pause = false;
	}
	
	void Update ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(Input.GetKey(KeyCode.Escape))
		{
			// Brings the dialog to local y 0, the same as exit.
			iTween.MoveTo (GameObject.Find ("Dialog"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
			btnPress = true;
		}
	}
	
	void exit()
	{
		iTween.MoveTo (GameObject.Find ("Dialog"), iTween.Hash ("y", 0f, "time", 0.5f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		btnPress = true;
	}
	
	void btnPlay()
	{
		if(!btnPress)
		{
			Application.LoadLevel("levelselection");
		}
	}	
	
	
	
	void btnFun()
	{
		if(!btnPress)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
		}
	}
	
	void btnRateUs()
	{
		if(!btnPress)
		{
			TsAdsManager.RateUs();
		}
	}
	
	void btnYes()
	{
		Application.Quit();
	}
	void btnNo()
	{
		btnPress = false;
		
		// This move is not marked islocal, so -15 is a world y. The open tweens use local y 0.
		iTween.MoveTo (GameObject.Find ("Dialog"), iTween.Hash ("y", -15f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.linear));
	}
}
