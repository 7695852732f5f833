using UnityEngine;


[RequireComponent(typeof (GUITexture))]
public class ForcedReset : MonoBehaviour
{
    // Update is called once per frame
    private void Update()
    {
        // The ResetObject button is polled, but pressing it does nothing.
        if (CrossPlatformInput.GetButtonDown("ResetObject"))
        {
        }
    }
}
