/*
 * Runs an older level-select screen. Start slides eight level panels L1 to L8 in over two steps
 * and hides the lock object "l"+n for each unlocked level. btnLevel loads "playscreen" straight
 * away for an unlocked level. Each first tween in Start names a positionN method as its oncomplete
 * callback on this object, which runs the second step.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {
	
	private static int Level = 1;
	private static int levelConditions = 1;
	public GameObject loadingMenu;
	private bool btnPress;
	
	private float delay = 0.5f;
	void Start () {
						btnPress = false;
						Level = 1;
						// Each tween runs for 1 s along one axis with easeOutBack. iTween then
						// calls the named positionN method on this gameObject, which moves the
						// panel along the other axis in 0.5 s. For example, L1 first goes to x
						// -2.84 and then to y 0.44.
						iTween.MoveTo (GameObject.Find ("L1"), iTween.Hash ("x", -2.84f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position1", "oncompletetarget", gameObject));
						iTween.MoveTo (GameObject.Find ("L5"), iTween.Hash ("x", -2.84f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position5", "oncompletetarget", gameObject));

						iTween.MoveTo (GameObject.Find ("L2"), iTween.Hash ("y", -1.1f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position2", "oncompletetarget", gameObject));
						iTween.MoveTo (GameObject.Find ("L3"), iTween.Hash ("y", -1.1f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position3", "oncompletetarget", gameObject));
						iTween.MoveTo (GameObject.Find ("L6"), iTween.Hash ("y", 0.445f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position6", "oncompletetarget", gameObject));
						iTween.MoveTo (GameObject.Find ("L7"), iTween.Hash ("y", 0.445f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position7", "oncompletetarget", gameObject));
						
						iTween.MoveTo (GameObject.Find ("L4"), iTween.Hash ("x", 2.9f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position4", "oncompletetarget", gameObject));
						iTween.MoveTo (GameObject.Find ("L8"), iTween.Hash ("x", 2.9f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position8", "oncompletetarget", gameObject));
						
						if (PlayerPrefs.GetInt ("Level") == 0)
			PlayerPrefs.SetInt ("Level", 1);
		
						Debug.Log (PlayerPrefs.GetInt ("Level"));
						// The lock objects are named from "l1" upward, so Level 3 hides l1, l2 and
						// l3.
						for (int i = 1; i <= PlayerPrefs.GetInt("Level"); i++) {
								GameObject.Find ("l" + i).SetActive (false);
						}
				}


		void position1 () {
				iTween.MoveTo (GameObject.Find ("L1"), iTween.Hash ("y", 0.44f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}

		void position5 () {
				iTween.MoveTo (GameObject.Find ("L5"), iTween.Hash ("y", -1.16f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}

		void position2 () {
				iTween.MoveTo (GameObject.Find ("L2"), iTween.Hash ("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}

		void position3 () {
				iTween.MoveTo (GameObject.Find ("L3"), iTween.Hash ("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}

		void position6 () {
				iTween.MoveTo (GameObject.Find ("L6"), iTween.Hash ("y", -1.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}

		void position7 () {
				iTween.MoveTo (GameObject.Find ("L7"), iTween.Hash ("y", -1.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		
		void position4 () {
				iTween.MoveTo (GameObject.Find ("L4"), iTween.Hash ("y", 0.44f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}

		void position8 () {
				iTween.MoveTo (GameObject.Find ("L8"), iTween.Hash ("y", -1.16f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}


		void	Update (){

				if (Input.GetKey (KeyCode.Escape)) {
						Application.LoadLevel ("menu");
				}
		}
		
		/// <summary>
		/// Stores the level for the play scene to read and loads it in the same frame, with no
		/// progress display.
		/// </summary>
		void btnLevel (int num)
		{
				if (!btnPress)
						if (num <= PlayerPrefs.GetInt ("Level")) {
								PlayerPrefs.SetInt ("levelConditions", num);
								loadingMenu.SetActive (true);
								Application.LoadLevel ("playscreen");
						}
		}
	

}
