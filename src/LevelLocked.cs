/*
 * Hides lock overlays on a level screen once the level before each one is recorded as finished.
 * Start looks up ten scene objects by name and keeps them in fields. Update then reads the
 * progress keys from PlayerPrefs every frame and deactivates the matching overlay, so Start must
 * fill the fields before the first Update.
 */
using UnityEngine;

public class LevelLocked : MonoBehaviour {

    /// <summary>
    /// Each field holds the overlay for the level in its name, level2 through level11; there is no
    /// field for level 1.
    /// </summary>
    GameObject level2;
    GameObject level3;
    GameObject level4;
    GameObject level5;
    GameObject level6;
    GameObject level7;
    GameObject level8;
    GameObject level9;
    GameObject level10;
    GameObject level11;

    // Use this for initialization
    void Start () {

        // GameObject.Find returns only active objects, so each overlay must be active when the
        // scene starts to be found here.
        level2 = GameObject.Find("Level2Locked");
        level3 = GameObject.Find("Level3Locked");
        level4 = GameObject.Find("Level4Locked");
        level5 = GameObject.Find("Level5Locked");
        level6 = GameObject.Find("Level6Locked");
        level7 = GameObject.Find("Level7Locked");
        level8 = GameObject.Find("Level8Locked");
        level9 = GameObject.Find("Level9Locked");
        level10 = GameObject.Find("Level10Locked");
        level11 = GameObject.Find("Level11Locked");

        
    }
    
    // Update is called once per frame
    void Update () {

        // A missing key reads as 0, so with no saved progress every overlay stays visible. Key
        // levelN equal to 1 hides the overlay for level N+1; for example, level3 = 1 hides level4.
        // Nothing here turns an overlay back on.
        if (PlayerPrefs.GetInt("level1") == 1)
        {

             level2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level2") == 1)
        {

            level3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level3") == 1)
        {

            level4.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level4") == 1)
        {

            level5.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level5") == 1)
        {

            level6.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level6") == 1)
        {

            level7.SetActive(false);
        }


        if (PlayerPrefs.GetInt("level7") == 1)
        {

            level8.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level8") == 1)
        {

            level9.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level9") == 1)
        {

            level10.SetActive(false);
        }

        if (PlayerPrefs.GetInt("level10") == 1)
        {

            level11.SetActive(false);
        }


    }
}
