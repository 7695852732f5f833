/*
 * Runs a level selection screen. Awake hides the lock objects whose PlayerPrefs flag is set.
 * Update writes true to MainMenu1.shouldAdd and sends Escape back to the MainMenu scene. OnGUI
 * draws a loading panel while the static loadLevelbgImg flag is true, and Start clears that flag
 * because a static field keeps its value across scene loads.
 */
using UnityEngine;

public class LevelSlection : MonoBehaviour {
    public static bool loadLevelbgImg; // loadLevelbgImg
    public GUISkin skin;
    public static float levelTime;

    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;


    void Start()
    {
        loadLevelbgImg = false;


       
    }

	void Awake()
	{
        // These are keys l2 to l10, not the levelN keys the other screens read. A missing key is
        // 0, so each lock stays until its key is exactly 1. Running in Awake hides the locks
        // before the first frame is drawn.
        if (PlayerPrefs.GetInt("l2") == 1)
        {

            l2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("l3") == 1)
        {

            l3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("l4") == 1)
        {

            l4.SetActive(false);
        }

        if (PlayerPrefs.GetInt("l5") == 1)
        {

            l5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("l6") == 1)
        {

            l6.SetActive(false);
        }

        if (PlayerPrefs.GetInt("l7") == 1)
        {

            l7.SetActive(false);
        }


        if (PlayerPrefs.GetInt("l8") == 1)
        {

            l8.SetActive(false);
        }

        if (PlayerPrefs.GetInt("l9") == 1)
        {

            l9.SetActive(false);
        }

        if (PlayerPrefs.GetInt("l10") == 1)
        {

            l10.SetActive(false);
        }

    }

	void Update()
	{
		MainMenu1.shouldAdd = true;
		
		if (Input.GetKeyDown(KeyCode.Escape))
{
Application.LoadLevel("MainMenu");
}
	}

	void OnGUI()
	{
		if (loadLevelbgImg) {
			// Covers the lower 60% of the screen from y = 0.4 of its height; on 1080 pixels that
			// is 648 px starting at 432. The panel uses the fifth custom style of the skin.
			GUI.Box (new Rect (Screen.width * 0, Screen.height *0.4f, Screen.width, Screen.height * 0.6f), "Loading...", skin.customStyles [4]);
		}
	}
		
	}
