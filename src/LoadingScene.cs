using UnityEngine;
using System.Collections;

/// <summary>
/// Splash: waits three seconds of scaled time and then opens the main menu.
/// </summary>
public class LoadingScene : MonoBehaviour {

 
    // Use this for initialization
    void Start () {

        StartCoroutine(SceneCall());
	}

    // Update is called once per frame
    void Update () {

        

    }

    IEnumerator SceneCall()
    {
        print("in condition");
        // WaitForSeconds uses scaled time, so with timeScale 0 this wait never ends.
        yield return new WaitForSeconds(3);
        Application.LoadLevel("MainMenu");


    }

}
