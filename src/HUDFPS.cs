using UnityEngine;
using UnityEngine.UI;
public class HUDFPS : MonoBehaviour {

    public float updateInterval = 0.5f;
    /// <summary>
    /// Holds the sum of per-frame FPS values, not a count of seconds.
    /// </summary>
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private Text fpsText;




    void Start()
    {
        fpsText = gameObject.GetComponent<Text>();

        // Without a Text component the script turns itself off, so Update never touches a null
        // fpsText.
        if (!gameObject.GetComponent<Text>())
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;

    }

    void Update()
    {
         timeleft -= Time.deltaTime;
        // Dividing timeScale by deltaTime gives the frame rate in game time; at timeScale 0 every
        // sample is 0.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        
        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = System.String.Format("{0:F2} FPS", fps);

            fpsText.text = format;



            if (fps < 10)
                fpsText.color = Color.red;
            else
            {
                if (fps < 30)
                    fpsText.color = Color.yellow;
               else
                    fpsText.color = Color.green;
            }
            // The new interval starts in full, dropping any overshoot below zero.
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
