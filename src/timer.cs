/*
 * Runs a per-level countdown or stopwatch in the static timeLeft while GamePlay.GameStart is true,
 * with GamePlay's timeType choosing the direction. It shows whole seconds on the Text on this
 * object. When timeLeft reaches zero or below, it calls getMoreTimePanel on the scene's GamePlay.
 * A separate sec, min and hou clock advances while startime is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class timer : MonoBehaviour
{

    public bool startime = true;
    private string timedis;
    private float sec;
    private int min;
    private int hou;
    public float _timer;
    /// <summary>
    /// timeLeft is static; Start sets it from _timer, the level's time, in each scene.
    /// </summary>
    public static float timeLeft;
    public static float currentLevel;
    GamePlay timeupfunction;
    Text Timer;


    void Start()
    {
        sec = 0f;
        min = 0;
        hou = 0;
        timeLeft = _timer;
        startime = true;
        // Finds the first GamePlay in the scene; Update uses it whenever GameStart is true.
        timeupfunction = (GamePlay)FindObjectOfType(typeof(GamePlay));
        Timer = gameObject.GetComponent<Text>();
    }
        
    void Update()
    {
        if (GamePlay.GameStart)
        {

            if (timeupfunction.timeType == GamePlay.TimeType.Stopwatch)
            {
                timeLeft += Time.deltaTime;
            }
            else
            {
                timeLeft -= Time.deltaTime;
            }

            if (timeLeft <= 0)
            {


                // getMoreTimePanel ends the run, so this runs once and the count stops.
                timeupfunction.getMoreTimePanel();
              

            }
        }
        
        
        if (startime)
        {
            sec += Time.deltaTime;
            // Seconds roll into minutes at 60 and minutes into hours at 60; sec resets to 0,
            // dropping any fraction past 60.
            if (Mathf.Floor(sec) >= 60f)
            {
                sec = 0f;
                min = min + 1;
            }
            if (min >= 60)
            {
                min = 0;
                hou = hou + 1;
            }


            // Floor shows whole seconds, so 12.7 shows 12 and -0.3 shows -1.
            timedis = Mathf.Floor(timeLeft).ToString();
            Timer.text = string.Empty + timedis;
            Timer.horizontalOverflow = HorizontalWrapMode.Overflow;
        }

    }
}
