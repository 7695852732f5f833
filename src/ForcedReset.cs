using UnityEngine;


[RequireComponent(typeof (GUITexture))]
public class ForcedReset : MonoBehaviour
{
    // Update is called once per frame
    private void Update()
    {
        if (CrossPlatformInput.GetButtonDown("ResetObject"))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
