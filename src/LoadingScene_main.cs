/*
 * Shows a timed loading screen. Update counts timeLeft down from 10 with frame time, turns on s1,
 * s2 and s3 in turn, rewrites a percentage label and raises Admob.intertialshow once. The first
 * Update starts LoadNewScene, which waits 10 seconds and then loads build index scene
 * asynchronously. Both clocks use scaled time, so the load starts about when timeLeft reaches 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScene_main : MonoBehaviour {

    /// <summary>
    /// Becomes true on the first Update and stays true, so LoadNewScene starts once and the label
    /// fades on every frame after that.
    /// </summary>
    private bool loadScene = false;
    [SerializeField]
    private int scene;
    [SerializeField]
    private Text loadingText;

    public GameObject s1;
    public GameObject s2;
    public GameObject s3;
    int adcount;

    private float timeLeft = 10;
	/// <summary>
	/// Hiding these first lets the countdown reveal them in order.
	/// </summary>
	void Awake () {
        s1.SetActive(false);
        s2.SetActive(false);
        s3.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {
        timeLeft -= Time.deltaTime;
        if (!loadScene)
        {

            loadScene = true;
            StartCoroutine(LoadNewScene());
        }

        // For positive values the int cast truncates, so this holds once timeLeft drops below 8;
        // s2 and s3 follow below 5 and 2.
        if ((int)timeLeft < 8)
        {
            s1.SetActive(true);
        }

        if ((int)timeLeft < 5)
        {
            s2.SetActive(true);
        }

        if ((int)timeLeft < 2)
        {
            s3.SetActive(true);
        }

        print((int)timeLeft);
        // Each later test overwrites the label, so the last true one wins and the text shows 110
        // minus 10 times the truncated time; for example, 6.4 gives 6 and "50 %". Below 1, no test
        // holds and the 100 % text stays.
        if ((int)timeLeft >= 1)  
        {
            loadingText.text = "Loading..." + "100" + " %";
        }
       
         if ((int)timeLeft >= 2) 
            {
                loadingText.text = "Loading..." + "90" + " %";
            }
       
       
         if ((int)timeLeft >= 3) 
            {
                loadingText.text = "Loading..." + "80" + " %";
            }
       
          if ((int)timeLeft >= 4)  
            {
                loadingText.text = "Loading..." + "70" + " %";
            }
       
          if ((int)timeLeft >= 5)  
        {
            loadingText.text = "Loading..." + "60" + " %";
        }
       
          if ((int)timeLeft >= 6)  
        {
            loadingText.text = "Loading..." + "50" + " %";
        }
        
       
         if ((int)timeLeft >= 7)  
        {
            loadingText.text = "Loading..." + "40" + " %";
        }
        
       
         if ((int)timeLeft >= 8) 
            {
                loadingText.text = "Loading..." + "30" + " %";
            }
      
         if ((int)timeLeft >= 9)  
        {
            loadingText.text = "Loading..." + "20" + " %";
        }
       
         if ((int)timeLeft >= 10) 
            {
                loadingText.text = "Loading..." + "10" + " %";
            }
      

        // Holds once timeLeft drops below 6; adcount limits the flag to a single frame.
        if ((int)timeLeft <= 5 && adcount<1)
        {
            Admob.intertialshow = true;
            adcount++;
        }


        if (loadScene == true)
        {
            // PingPong takes the alpha from 0 to 1 and back every 2 seconds of Time.time, leaving
            // the colour channels as they are.
            loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong(Time.time, 1));

        }
	}

    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(10);
        AsyncOperation async = Application.LoadLevelAsync(scene);

        while (!async.isDone)
        {
            yield return null;
        }
    }
}
