using UnityEngine;

/// <summary>
/// Shows the average frame rate on an NGUI label, refreshed every updateInterval seconds; the
/// on/off choice is saved under "FpsMeter".
/// </summary>
public class FpsMeter : MonoBehaviour {

    public UILabel nLabel;

    public float updateInterval = 0.5F;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    public bool Enable;


    private void Start()
    {
        Enable = PlayerPrefs.GetInt("FpsMeter", 0) == 1;
        nLabel.enabled = Enable;

        // When off, the label is also made fully transparent, not just disabled.
        if (!Enable)
            nLabel.color = new Color(nLabel.color.r, nLabel.color.g, nLabel.color.b, 0f);

        timeleft = updateInterval;
    }

    void Update()
    {
        // Paused frames (deltaTime 0) are skipped: 0/0 would make the reading NaN.
        if (Enable && Time.deltaTime > 0)
        {
            timeleft -= Time.deltaTime;
            // Adds this frame's rate scaled by timeScale, so slow motion lowers the reading; at
            // deltaTime 0.02 and timeScale 1 this adds 50.
            accum += Time.timeScale / Time.deltaTime;
            ++frames;
            // Interval ended - update GUI text and start new interval
            if (timeleft <= 0.0)
            {
                // display two fractional digits (f2 format)
                nLabel.text = (accum / frames).ToString("f2");
                // 40 and up is green, 24 up to 40 yellow, below 24 red.
                if (accum / frames >= 40)
                    nLabel.color = Color.green;
                else if (accum / frames >= 24)
                    nLabel.color = Color.yellow;
                else if (accum / frames < 24)
                    nLabel.color = Color.red;
                timeleft = updateInterval;
                accum = 0.0F;
                frames = 0;
            }
        }
    }
    public void SetEnable()
    {
        print("sad");
        Enable = !Enable;
        PlayerPrefs.SetInt("FpsMeter", Enable ? 1 : 0);
        nLabel.enabled = Enable;
    }
}
