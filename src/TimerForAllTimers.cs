/*
 * Keeps a thirty-minute countdown. Start stores the target moment under "CurrentLive" in
 * PlayerPrefs. After 15 seconds it registers a static "NextLiveTimer" delegate once, shared by all
 * instances. Update refreshes this object's GUIText every updateDelay seconds by filling the text
 * format with each key's delegate result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimerForAllTimers : MonoBehaviour
{
    private DateTime nextTime;
    TimeSpan extraSpan = new TimeSpan(0, 30, 0);

    public float updateDelay;
    public string text;
    public string[] keys;
    private float lastTime;

    /// <summary>
    /// Static fields are shared by every instance and live for the whole run, so the delegate is
    /// added only once even across scene loads.
    /// </summary>
    static bool initialized = false;
    static Word nu;
    public static Dictionary<string, Word> words = new Dictionary<string, Word>();

    private void Start()
    {
          // Each Start resets the stored target to thirty minutes from now.
          nextTime = DateTime.Now + extraSpan;
        PlayerPrefs.SetString("CurrentLive", nextTime.ToString());
        StartCoroutine(TestTimeStart());

    }

    private void Awake()
    {
    }

    #region Implementation

    static void Initialize()
    {
        words.Add("NextLiveTimer", () =>
        {
            var val = Convert.ToDateTime(PlayerPrefs.GetString("CurrentLive")) - DateTime.Now;
            // Once the target has passed, "00:00" is shown instead of a negative span.
            if (val.TotalSeconds <= 0)
            {
                return "00:00";
            }

            return string.Format("{0:00}:{1:00}", val.Minutes, val.Seconds);
        });
        initialized = true;
    }

    IEnumerator TestTimeStart()
    {
        yield return new WaitForSeconds(15f);
        if (!initialized)
        {
            Initialize();
        }
        Debug.Log("Setting");
        SetTime();

    }

    string SetTime()
    {
        var val = nextTime - DateTime.Now;
         if (val.TotalSeconds <= 0)
            {
                return "00:00";
            }

            return string.Format("{0:00}:{1:00}", val.Minutes, val.Seconds);
    }

    void UpdateLabel()
    {
        var outputWords = new object[keys.Length];
        for (var i = 0; i < keys.Length; i++)
        {
            if (words.ContainsKey(keys[i]))
                outputWords[i] = words[keys[i]]();
            else
                outputWords[i] = string.Empty;
        }
        // Requires a GUIText on the same GameObject.
        GetComponent<GUIText>().text = string.Format(text, outputWords);
    }


    // Update is called once per frame
    void Update()
    {
        // A delay of zero or less turns refreshing off entirely.
        if (updateDelay <= 0)
            return;

        if (lastTime + updateDelay > Time.unscaledTime)
            return;

        lastTime = Time.unscaledTime;
        UpdateLabel();
    }

    #endregion

    public delegate string Word();
}
