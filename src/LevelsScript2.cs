/*
 * Runs a level-select screen with two pages of eight levels. button1 holds levels 1 to 8 and
 * button2 holds 9 to 16, and the left and right arrows switch between them. Start opens the page
 * of the level in "levelConditions" and hides the lock of each unlocked level. btnLevel shows an
 * interstitial and starts an async load of "playscreen". Update then shows the load progress
 * through a clipped sprite.
 */
using UnityEngine;

public class LevelsScript2 : MonoBehaviour 
{
	
	public 	AsyncOperation bar;
	public GameObject button1;
	public GameObject button2;
	public GameObject right;
	public GameObject left;
	public GameObject loadingMenu;
	public GameObject filling;
	public GameObject[] locks;
	public GameObject[] Levels;
	
	private static int Level = 1;
	private	static int levelConditions = 1;
	private bool btnPress;
	private bool btnLCheck;
	private bool btnRCheck;
	private bool isOk;
	private int	 rightCounter;
	void Start () {
		AudioListener.pause = false;
		if(PlayerPrefs.GetInt("Level")==0)
			PlayerPrefs.SetInt("Level",1);
		
		if(PlayerPrefs.GetInt("levelConditions")==0)
			PlayerPrefs.SetInt("levelConditions",1);
		
		
		// On each page the arrow that would lead nowhere is disabled and dimmed to alpha 120.
		// leftBtnFunc and rightBtnFunc set the same two states.
		if(PlayerPrefs.GetInt ("levelConditions") >= 1 && PlayerPrefs.GetInt ("levelConditions") <= 8)
		{
			button1.SetActive(true);
			button2.SetActive(false);
			left.GetComponent<tk2dButton>().enabled = false;
			left.GetComponent<tk2dSprite>().color = new Color32(255,255,255,120);
			right.GetComponent<tk2dButton>().enabled = true;
			right.GetComponent<tk2dSprite>().color = new Color32(255,255,255,255);

		}
		else if (PlayerPrefs.GetInt ("levelConditions") >= 9 && PlayerPrefs.GetInt ("levelConditions") <= 16)
		{
			button2.SetActive(true);
			button1.SetActive(false);
			right.GetComponent<tk2dButton>().enabled = false;
			right.GetComponent<tk2dSprite>().color = new Color32(255,255,255,120);
			left.GetComponent<tk2dButton>().enabled = true;
			left.GetComponent<tk2dSprite>().color = new Color32(255,255,255,255);

		}

		btnPress = false;
		Level = 1;
		print (PlayerPrefs.GetInt ("Level"));
		// locks is indexed from zero, so Level 3 hides locks[0], locks[1] and locks[2].
		for(int i = 0 ; i < PlayerPrefs.GetInt("Level") ; i++)
		{
			locks[i].SetActive(false);
		}
	}
	
	void Update ()  
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}

		if(isOk)
		{
			// The clip rect's x follows the load progress. At 0.3 the visible part starts at 0.3,
			// and once the load is done it returns to 0.
			if (bar.isDone)
				filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect (0, 0, 1, 1);
			else if (bar.progress > 0)
				filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect (bar.progress, 0, 1, 1);
		}
	}
	
	
	void btnLevel(int num)
	{
		if(!btnPress)
		if(num <= PlayerPrefs.GetInt("Level"))
		{
			// btnPress is set first, so later presses on level buttons do nothing while the scene
			// loads.
			btnPress = true;
			TsAdsManager.ShowAdmobInterstitial();
			PlayerPrefs.SetInt("levelConditions",num);
			loadingMenu.SetActive(true);
			bar = Application.LoadLevelAsync("playscreen");
			isOk = true;	
		}
	}
	
	
	void mainMenu()
	{
		Application.LoadLevelAsync("menu");
	}
	
	void leftBtnFunc()
	{
		button1.SetActive(true);
		button2.SetActive(false);
		left.GetComponent<tk2dButton>().enabled = false;
		left.GetComponent<tk2dSprite>().color = new Color32(255,255,255,120);
		right.GetComponent<tk2dButton>().enabled = true;
		right.GetComponent<tk2dSprite>().color = new Color32(255,255,255,255);
	}
	
	void rightBtnFunc()
	{
		button1.SetActive(false);
		button2.SetActive(true);
		right.GetComponent<tk2dButton>().enabled = false;
		right.GetComponent<tk2dSprite>().color = new Color32(255,255,255,120);
		left.GetComponent<tk2dButton>().enabled = true;
		left.GetComponent<tk2dSprite>().color = new Color32(255,255,255,255);

	}
}
