// The level's run: the player's vehicle, the time mode, and the more-time panel when the time is up.
using UnityEngine;

public class GamePlay : MonoBehaviour {

    public enum TimeType
    {
        Countdown,
        Stopwatch
    }

    public GameObject PlayerVehicle;
    public TimeType timeType;
    // The run starts with the scene and stops when the time is up.
    public static bool GameStart;

    [SerializeField]
    private GameObject moreTimePanel;

    void Start()
    {
        GameStart = true;
    }

    public void getMoreTimePanel()
    {
        moreTimePanel.SetActive(true);
        GameStart = false;
    }
}
