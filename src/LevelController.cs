/*
 * Runs the level-select screen for 20 levels shown in seven pages of three. PlayerPrefs holds the
 * progress: "Level" is the highest unlocked level and "levelConditions" is the level to play.
 * Start uses them to mark levels complete, hide locks and slide mainObj to the page of the last
 * chosen level. OnButtonClick picks a level and PlayButton starts loading "playscreen" in the
 * background. Update then draws the load progress, and btnPress blocks other input once loading
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{

	public GameObject[]	levelsHighliter;
	public GameObject[]	levelsLock;
	public GameObject[]	levelsComplete;
	public GameObject mainObj;
	public GameObject selectButton;
	public GameObject loadingMenu;
	public GameObject filling;
	
	public Vector3[] pos;
	private bool btnPress;

	/// <summary>
	/// One-based number of the chosen level, set by OnButtonClick and read by PlayButton.
	/// </summary>
	private int	 playIt = -1;
	private bool isOk;
	public AsyncOperation bar;
	private string percent = string.Empty;
	private int selectCounter;
	private int multiply;
	
	void Start()
	{
		if(GameManager.Instance.firstTime)
			TsAdsManager.InitializeAdmobInterstitial();
		AudioListener.pause = false;
		Time.timeScale = 1;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with level 1
		// unlocked and chosen.
		if(PlayerPrefs.GetInt("Level")==0)
			PlayerPrefs.SetInt("Level",1);
		
		if(PlayerPrefs.GetInt ("levelConditions") == 0)
			PlayerPrefs.SetInt("levelConditions",1);
		
		selectButton.SetActive(false);
		
		// Maps the chosen level to its page, three levels per page, with only levels 19 and 20 on
		// page 7. For example, levelConditions 8 gives selectCounter 3, and the slide below uses
		// pos[2].x.
		if(PlayerPrefs.GetInt ("levelConditions") >= 1 && PlayerPrefs.GetInt ("levelConditions") <= 3) 
		{
			selectCounter = 1;
		}
		else if (PlayerPrefs.GetInt ("levelConditions") >= 4 && PlayerPrefs.GetInt ("levelConditions") <= 6) 
		{
			selectCounter = 2;
		}
		else if (PlayerPrefs.GetInt ("levelConditions") >= 7 && PlayerPrefs.GetInt ("levelConditions") <= 9) 
		{
			selectCounter = 3;
		}
		else if (PlayerPrefs.GetInt ("levelConditions") >= 10 && PlayerPrefs.GetInt ("levelConditions") <= 12) 
		{
			selectCounter = 4;
		}
		else if (PlayerPrefs.GetInt ("levelConditions") >= 13 && PlayerPrefs.GetInt ("levelConditions") <= 15) 
		{
			selectCounter = 5;
		}
		else if (PlayerPrefs.GetInt ("levelConditions") >= 16 && PlayerPrefs.GetInt ("levelConditions") <= 18) 
		{
			selectCounter = 6;
		}
		else if (PlayerPrefs.GetInt ("levelConditions") >= 19 && PlayerPrefs.GetInt ("levelConditions") <= 20) 
		{
			selectCounter = 7;
		}

		btnPress = false;
		// Walks only the unlocked levels and hides each lock. Every level below the highest
		// unlocked one is marked complete. The highest one is marked complete only when it is
		// index 19 and "AllComplete" is 1. With Level 5, indices 0 to 3 get the complete mark and
		// index 4 only loses its lock.
		for(int i = 0 ; i < PlayerPrefs.GetInt("Level") ; i++)
		{
			if(i <= PlayerPrefs.GetInt("Level") - 2)
			{
				levelsComplete[i].SetActive(true);
			}
			else
			{
				if(i == 19)
				{
					if(PlayerPrefs.GetInt("AllComplete") == 1)
					{
						levelsComplete[i].SetActive(true);
					}
				}
			}
			levelsLock[i].SetActive(false);
		}
	 	iTween.MoveTo(mainObj,iTween.Hash("x",pos[selectCounter - 1].x,"time",0.2f,"delay",0.0f,"islocal",true,"easetype", iTween.EaseType.linear));
	}
	
	
	void Update ()  
	{
		// Forced every frame, so the screen stays in landscape-left.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(Input.GetKey(KeyCode.Escape))
		{
			if(!btnPress)
			{
				Application.LoadLevel("menu");
			}
		}
		
		// isOk turns true only after PlayButton has started the async load. A progress of 0.45
		// fills 0.45 of the bar and shows "45%".
		if(isOk)
		{
			if (bar.isDone) 
			{
				filling.transform.Find("Filler").GetComponent<Image>().fillAmount = 1;
				filling.transform.Find("Percentage").GetComponent<Text>().text = "100%";
			} 
			else if (bar.progress > 0) 
			{
				filling.transform.Find("Filler").GetComponent<Image>().fillAmount = bar.progress;
				multiply = (int) (bar.progress * 100);
				percent = multiply.ToString ();
				percent = percent + "%";
				filling.transform.Find("Percentage").GetComponent<Text>().text = percent;
			}
		}
	}

	public void OnButtonClick(int num)
	{
		// Accepts only unlocked levels, and nothing once loading has begun. Only the picked level
		// is highlighted among the unlocked ones.
		if(num <= PlayerPrefs.GetInt("Level"))
		{
			if(!btnPress)
			{
				playIt = num;
				selectButton.SetActive(true);
				for(int i = 0 ; i < PlayerPrefs.GetInt("Level") ; i++)
				{
					if((num - 1) == i)
					{
						levelsHighliter[i].SetActive(true);
					}
					else
					{
						levelsHighliter[i].SetActive(false);
					}
				}
			}
		}	
	}
	
	void NextButton()
	{
		// Pages wrap from 7 back to 1, and BackButton wraps from 1 to 7.
		selectCounter++;
		if(selectCounter > 7)
		{
			selectCounter = 1;
		}
		iTween.MoveTo(mainObj,iTween.Hash("x",pos[selectCounter - 1].x,"time",0.2f,"delay",0.0f,"islocal",true,"easetype", iTween.EaseType.linear));
	
	}
	void BackButton()
	{
		selectCounter--;
		if(selectCounter < 1)
		{
			selectCounter = 7;
		}
		iTween.MoveTo(mainObj,iTween.Hash("x",pos[selectCounter - 1].x,"time",0.2f,"delay",0.0f,"islocal",true,"easetype", iTween.EaseType.linear));
	}

	public void PlayButton()
	{
		if(playIt <= PlayerPrefs.GetInt("Level"))
		{
			if(!btnPress)
			{
				// Sets btnPress before loading so that clicks and Escape are ignored while the
				// scene loads.
				GameObject.Find("Depth").SetActive(false);
				PlayerPrefs.SetInt("levelConditions",playIt);
				loadingMenu.SetActive(true);
				filling.SetActive(true);
				btnPress = true;
				bar = Application.LoadLevelAsync("playscreen");
				isOk = true;
				TsAdsManager.ShowAdmobInterstitial();
			}
		}
	}
	
	public void GotoMenu()
	{
		if(!btnPress)
		{
			Application.LoadLevel("menu");
		}
	}
}
