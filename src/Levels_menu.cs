/*
 * Draws a level selection grid with Unity's immediate-mode GUI. Level 1 is always a button, and
 * each later level N becomes a button only when PlayerPrefs key level(N-1) equals 1; otherwise a
 * locked picture fills the same cell. OnGUI paints a full-screen background, then either a loading
 * picture or the grid. A click sets showloading and loads that level's scene. Update sends Escape
 * back to MainMenu, and an exit window, shown while onGuie is true, gets its Yes and No buttons
 * from DoMyWindow.
 */
using UnityEngine;

public class Levels_menu : MonoBehaviour
{

    /// <summary>
    /// Background drawn across the whole screen on every GUI pass, before the loading picture and
    /// buttons so that they paint over it.
    /// </summary>
    public Texture aTexture;

    /// <summary>
    /// Button pictures for unlocked cells; LevelN appears on the button that loads scene levelN.
    /// </summary>
    public Texture Level1;
    public Texture Level2;
    public Texture Level3;
    public Texture Level4;
    public Texture Level5;
    public Texture Level6;
    public Texture Level7;
    public Texture Level8;
    public Texture Level9;
    public Texture Level10;
    public Texture Level11;
    public Texture Level12;
    public Texture Level13;
    public Texture Level14;
    public Texture Level15;
    public Texture Level16;
    public Texture Level17;
    public Texture Level18;
    public Texture Level19;
    public Texture Level20;
    public Texture Level21;
    public Texture Level22;
    public Texture Level23;
    public Texture Level24;
    public Texture Level25;
    public Texture Level26;
    
    /// <summary>
    /// Shown instead of a button while the previous level's key is not 1. They are drawn with
    /// DrawTexture, so they take no clicks.
    /// </summary>
    public Texture Level2_locked;
    public Texture Level3_locked;
    public Texture Level4_locked;
    public Texture Level5_locked;
    public Texture Level6_locked;
    public Texture Level7_locked;
    public Texture Level8_locked;
    public Texture Level9_locked;
    public Texture Level10_locked;
    public Texture Level11_locked;
    public Texture Level12_locked;
    public Texture Level13_locked;
    public Texture Level14_locked;
    public Texture Level15_locked;
    public Texture Level16_locked;
    public Texture Level17_locked;
    public Texture Level18_locked;
    public Texture Level19_locked;
    public Texture Level20_locked;
    public Texture Level21_locked;
    public Texture Level22_locked;
    public Texture Level23_locked;
    public Texture Level24_locked;
    public Texture Level25_locked;
    public Texture Level26_locked;

    /// <summary>
    /// Full-screen picture drawn over the background once showloading is true.
    /// </summary>
    public Texture loading;

    /// <summary>
    /// Set when any level button is clicked; while it is true the grid is skipped, leaving only the
    /// background and loading picture.
    /// </summary>
    public  bool showloading;

    /// <summary>
    /// The initial value centres a 300 by 150 box; on a 1920 by 1080 screen it starts at (810,
    /// 440). GUI.Window replaces it with the rectangle it returns, and DoMyWindow sizes its buttons
    /// from whatever value it holds.
    /// </summary>
    public Rect windowRect0 = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 150);
    public Texture QuitTextt;
    public Texture YesTexture;
    public Texture NOTexture;
    public bool AudioCheck;
    /// <summary>
    /// While true, OnGUI shows the exit window; its No button sets it back to false.
    /// </summary>
    public bool onGuie;
    // Use this for initialization
    void Start()
    {
       
        // Clearing the flag on each scene start makes the grid show on entry even if the
        // serialized field was saved as true.
        showloading = false;
    }

    void Update()
    {
		// Written every frame; LevelSlection writes true to the same static field, so its value
		// depends on which of the two scripts ran last.
		MainMenu1.shouldAdd = false;
		
		// The Time.time test ignores Escape while the game clock still reads exactly 0.
		if (Input.GetKeyDown(KeyCode.Escape) && Time.time != 0)
{
Application.LoadLevel("MainMenu");
}

    }


    void OnGUI()
    {
        if (onGuie)
        {
            // Window with id 0, sized 80% by 40% of the screen from (0.1, 0.4); on 1920 by 1080
            // that is 1536 by 432 at (192, 432). The rectangle it returns becomes windowRect0,
            // which DoMyWindow reads.
            windowRect0 = GUI.Window(0, new Rect(Screen.width * 0.1f, Screen.height * 0.4f, Screen.width * 0.8f, Screen.height * 0.4f), DoMyWindow, "WANT TO EXIT?");
        }
   
		// Later GUI calls paint over earlier ones, so drawing the background here puts the grid
		// and locked pictures on top of it.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aTexture);

        // Both this picture and the grid depend on showloading, so each pass shows exactly one of
        // them over the background.
        if (showloading)
        {
            GUI.DrawTexture(new Rect(0, 0,Screen.width,Screen.height), loading);
        }

        // Encapsulating buttons
        GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height), string.Empty);

        // OnGUI runs once per GUI event, several times a frame, so every unlock key is read again
        // on each pass and a changed key shows on the next one. Cells are 15% of the screen in
        // each direction, in columns starting at x = 0.08, 0.26, 0.44, 0.61 and 0.78 and rows at y
        // = 0.15, 0.35, 0.55, 0.75 and 0.9.
        if (!showloading)
        {

            // Button for Level 1
            if (GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.15f, Screen.width * 0.15f,
                        Screen.height * 0.15f), Level1))
            {
                // Level 1 has no unlock check, so it can be clicked with no saved progress.
                // Setting showloading hides the grid from the next pass on, while the rest of this
                // pass still draws the remaining cells.
                showloading = true;
                Application.LoadLevel("level1");
            }

            // Code for checking whether Level 2 is unlocked or not
            if (PlayerPrefs.GetInt("level1") != 1)
            {
                // A missing key reads as 0, so with no saved progress this picture and every later
                // locked picture appear. The != test here and the == test below are exact
                // opposites, so a cell shows either this picture or a button; a stored 2 counts as
                // locked.
                GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level2_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 2
            if (PlayerPrefs.GetInt("level1") == 1)
            {
                // Second column: on a 1920 by 1080 screen this cell is 288 by 162 pixels at
                // (499.2, 162).
                if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level2))
                {
                    // In this and each later cell the scene is requested before showloading is
                    // set; both run on the same click.
                    Application.LoadLevel("level2");
                    showloading = true;
                }
            }



            // Code for checking whether Level 3 is unlocked or not
            if (PlayerPrefs.GetInt("level2") != 1)
            {
                // Level 3 depends only on key level2 and does not look at level1, so a stored
                // level2 of 1 unlocks this cell even while level 2 is still locked.
                GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level3_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 3
            if (PlayerPrefs.GetInt("level2") == 1)
            {
                // Column one ends at 0.23 of the width and column two starts at 0.26, a 3% gap;
                // the last two gaps narrow to 2% (0.59 to 0.61 and 0.76 to 0.78).
                if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level3))
                {
                    Application.LoadLevel("level3");
                    showloading = true;
                }
            }


            // Code for checking whether Level 4 is unlocked or not
            if (PlayerPrefs.GetInt("level3") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.61f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level4_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 4
            if (PlayerPrefs.GetInt("level3") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level4))
                {
                    // Application.LoadLevel finds a scene by name among those in the build
                    // settings, so each levelN scene name must match exactly.
                    Application.LoadLevel("level4");
                    showloading = true;
                }
            }



            // Code for checking whether Level 5 is unlocked or not
            if (PlayerPrefs.GetInt("level4") != 1)
            {
                // Last column, ending at 0.93 of the width, which leaves 7% on the right against
                // 8% on the left.
                GUI.DrawTexture(new Rect(Screen.width * 0.78f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level5_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 5
            if (PlayerPrefs.GetInt("level4") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.15f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level5))
                {
                    Application.LoadLevel("level5");
                    showloading = true;
                }
            }


            // Code for checking whether Level 6 is unlocked or not
            if (PlayerPrefs.GetInt("level5") != 1)
            {
                // The second row begins 5% below the first, which spans y = 0.15 to 0.30.
                GUI.DrawTexture(new Rect(Screen.width * 0.08f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level6_locked, ScaleMode.ScaleToFit, true);
            }

            // Row two repeats the column positions of row one; only the y value, 0.35, changes.
            if (PlayerPrefs.GetInt("level5") == 1)
            {
                // Button for Level 6
                if (GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level6))
                {
                    Application.LoadLevel("level6");
                    showloading = true;
                }
            }



            // Code for checking whether Level 7 is unlocked or not
            if (PlayerPrefs.GetInt("level6") != 1)
            {
                // Level 7 cell: x = 0.26 and y = 0.35, which on 1280 by 720 gives (332.8, 252)
                // with a 192 by 108 size.
                GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level7_locked, ScaleMode.ScaleToFit, true);
            }

            if (PlayerPrefs.GetInt("level6") == 1)
            {
                // Button for Level 7
                if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level7))
                {
                    Application.LoadLevel("level7");
                    showloading = true;
                }
            }


            // Code for checking whether Level 8 is unlocked or not
            if (PlayerPrefs.GetInt("level7") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level8_locked, ScaleMode.ScaleToFit, true);
            }

            if (PlayerPrefs.GetInt("level7") == 1)
            {
                // Button for Level 8
                if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level8))
                {
                    Application.LoadLevel("level8");
                    showloading = true;
                }
            }


            // Code for checking whether Level 9 is unlocked or not
            if (PlayerPrefs.GetInt("level8") != 1)
            {
                // ScaleToFit keeps the picture's aspect ratio inside the cell, leaving empty bands
                // if the shapes differ, and true turns on alpha blending.
                GUI.DrawTexture(new Rect(Screen.width * 0.61f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level9_locked, ScaleMode.ScaleToFit, true);
            }


            // Button for Level 9
            if (PlayerPrefs.GetInt("level8") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level9))
                {
                    Application.LoadLevel("level9");
                    showloading = true;
                }
            }



            // Code for checking whether Level 10 is unlocked or not
            if (PlayerPrefs.GetInt("level9") != 1)
            {
                // Fifth cell of row two, unlocked by key level9 equal to 1 like every other cell
                // follows its predecessor's key.
                GUI.DrawTexture(new Rect(Screen.width * 0.78f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level10_locked, ScaleMode.ScaleToFit, true);
            }

            if (PlayerPrefs.GetInt("level9") == 1)
            {
                // Button for Level 10
                if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.35f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level10))
                {
                    Application.LoadLevel("level10");
                    showloading = true;
                }
            }


            // Code for checking whether Level 11 is unlocked or not
            if (PlayerPrefs.GetInt("level10") != 1)
            {
                // Third row at y = 0.55, running down to 0.70 of the height.
                GUI.DrawTexture(new Rect(Screen.width * 0.08f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level11_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 11
            if (PlayerPrefs.GetInt("level10") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level11))
                {
                    // Loads scene level11; the same key, level10, chooses between this button and
                    // the locked picture above it.
                    Application.LoadLevel("level11");
                    showloading = true;
                }
            }



            // Code for checking whether Level 12 is unlocked or not
            if (PlayerPrefs.GetInt("level11") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level12_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 12
            if (PlayerPrefs.GetInt("level11") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level12))
                {
                    Application.LoadLevel("level12");
                    showloading = true;
                }
            }




            // Code for checking whether Level 13 is unlocked or not
            if (PlayerPrefs.GetInt("level12") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level13_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 13
            if (PlayerPrefs.GetInt("level12") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level13))
                {
                    Application.LoadLevel("level13");
                    showloading = true;
                }
            }



            // Code for checking whether Level 14 is unlocked or not
            if (PlayerPrefs.GetInt("level13") != 1)
            {
                // Each cell is unlocked by its own key alone; setting level13 to 1 turns this cell
                // into a button whatever the keys for earlier cells hold.
                GUI.DrawTexture(new Rect(Screen.width * 0.61f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level14_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 14
            if (PlayerPrefs.GetInt("level13") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level14))
                {
                    Application.LoadLevel("level14");
                    showloading = true;
                }
            }


            // Code for checking whether Level 15 is unlocked or not
            if (PlayerPrefs.GetInt("level14") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.78f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level15_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 15
            if (PlayerPrefs.GetInt("level14") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.55f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level15))
                {
                    Application.LoadLevel("level15");
                    showloading = true;
                }
            }


            // Code for checking whether Level 16 is unlocked or not
            if (PlayerPrefs.GetInt("level15") != 1)
            {
                // Fourth row at y = 0.75; on a 720-pixel screen it covers 540 to 648.
                GUI.DrawTexture(new Rect(Screen.width * 0.08f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level16_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 16
            if (PlayerPrefs.GetInt("level15") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level16))
                {
                    Application.LoadLevel("level16");
                    showloading = true;
                }
            }



            // Code for checking whether Level 17 is unlocked or not
            if (PlayerPrefs.GetInt("level16") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level17_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 17
            if (PlayerPrefs.GetInt("level16") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level17))
                {
                    Application.LoadLevel("level17");
                    showloading = true;
                }
            }



            // Code for checking whether Level 18 is unlocked or not
            if (PlayerPrefs.GetInt("level17") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level18_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 18
            if (PlayerPrefs.GetInt("level17") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level18))
                {
                    Application.LoadLevel("level18");
                    showloading = true;
                }
            }



            // Code for checking whether Level 19 is unlocked or not
            if (PlayerPrefs.GetInt("level18") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.61f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level19_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 19
            if (PlayerPrefs.GetInt("level18") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level19))
                {
                    Application.LoadLevel("level19");
                    showloading = true;
                }
            }


            // Code for checking whether Level 20 is unlocked or not
            if (PlayerPrefs.GetInt("level19") != 1)
            {
                // Level 20 sits at the bottom right of the fourth row, unlocked by key level19.
                GUI.DrawTexture(new Rect(Screen.width * 0.78f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level20_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 20
            if (PlayerPrefs.GetInt("level19") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.75f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level20))
                {
                    Application.LoadLevel("level20");
                    showloading = true;
                }
            }


            // Code for checking whether Level 21 is unlocked or not
            if (PlayerPrefs.GetInt("level20") != 1)
            {
                // The last row starts where row four ends, at y = 0.9, so its cells run 5% past the
                // bottom edge of the screen.
                GUI.DrawTexture(new Rect(Screen.width * 0.08f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level21_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 21
            if (PlayerPrefs.GetInt("level20") == 1)
            {
                // On 1080 pixels this row's cells run from 972 to 1134, so only their top 108
                // pixels can be seen and clicked.
                if (GUI.Button(new Rect(Screen.width * 0.08f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level21))
                {
                    Application.LoadLevel("level21");
                    showloading = true;
                }
            }



            // Code for checking whether Level 22 is unlocked or not
            if (PlayerPrefs.GetInt("level21") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.26f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level22_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 22
            if (PlayerPrefs.GetInt("level21") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level22))
                {
                    Application.LoadLevel("level22");
                    showloading = true;
                }
            }



            // Code for checking whether Level 23 is unlocked or not
            if (PlayerPrefs.GetInt("level22") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level23_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 23
            if (PlayerPrefs.GetInt("level22") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level23))
                {
                    Application.LoadLevel("level23");
                    showloading = true;
                }
            }



            // Code for checking whether Level 24 is unlocked or not
            if (PlayerPrefs.GetInt("level23") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.61f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level24_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 24
            if (PlayerPrefs.GetInt("level23") == 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level24))
                {
                    Application.LoadLevel("level24");
                    showloading = true;
                }
            }


            // Code for checking whether Level 25 is unlocked or not
            if (PlayerPrefs.GetInt("level24") != 1)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.78f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level25_locked, ScaleMode.ScaleToFit, true);
            }

            // Button for Level 25
            if (PlayerPrefs.GetInt("level24") == 1)
            {
                // Level 25 is the last cell drawn; it needs key level24 equal to 1.
                if (GUI.Button(new Rect(Screen.width * 0.78f, Screen.height * 0.9f,
                        Screen.width * 0.15f, Screen.height * 0.15f), Level25))
                {
                    Application.LoadLevel("level25");
                    showloading = true;
                }
            }
        }




        // end of button group
        GUI.EndGroup();

     }



    /// <summary>
    /// Positions inside a window are relative to the window, so the buttons use fractions of
    /// windowRect0, not of the screen. With the 1536 by 432 window from OnGUI, each button is 614.4
    /// by 172.8, with Yes at (76.8, 172.8) and No at (844.8, 172.8).
    /// </summary>
    void DoMyWindow(int windowID)
    {

        
        if (GUI.Button(new Rect(windowRect0.width * 0.05f, windowRect0.height * 0.4f, windowRect0.width * 0.4f, windowRect0.height * 0.4f), YesTexture))
        {
            // Sets the time scale back to 1 before the menu loads, whatever value it held before.
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }

        if (GUI.Button(new Rect(windowRect0.width * 0.55f, windowRect0.height * 0.4f, windowRect0.width * 0.4f, windowRect0.height * 0.4f), NOTexture))
        {
            Time.timeScale = 1;
            // No also resets the time scale and closes the window by clearing onGuie, leaving the
            // player on this scene.
            onGuie = false;
           
        }
    }


}
