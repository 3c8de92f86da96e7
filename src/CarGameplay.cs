// On the player's vehicle: shows the car's own objects in car mode and hides them in plane mode.
using UnityEngine;

public class CarGameplay : MonoBehaviour {

    [SerializeField]
    private GameObject[] fadeObjects;

    /// <summary>
    /// Shows the car's objects in car mode (true) and hides them in plane mode (false).
    /// </summary>
    public void _fadeObjectInOut(bool fadeIn)
    {
        foreach (GameObject fadeObject in fadeObjects)
            fadeObject.SetActive(fadeIn);
    }
}
