/*
 * Shows a countdown to a moment stored as a date string in PlayerPrefs under prefString. Awake
 * registers one delegate under dicKeyType that turns the remaining time into mm:ss text. Update
 * then fills the text format with each key's delegate result, at most once per updateDelay of
 * unscaled time. Once the stored moment has passed, the delegate sends GainSomethingByTime to this
 * object's components. If shouldContinuToNextTime is set, it first stores a new moment that is
 * hoursToGo, minuteToGo and secondsToGo from now.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SubTimer : MonoBehaviour {
    public TextMesh timeText;
    public TextMesh strockTimeTxt;
    public GUIText timeTextGui;
    public string prefString;
    public string dicKeyType;

    public string emptyText = string.Empty;

    public Dictionary<string, lootWord> lootWords = new Dictionary<string, lootWord>();
    private bool initialized;

    public float updateDelay;
    public string text;
    public string[] keys;
    /// <summary>
    /// Together with hoursToGo and secondsToGo, this gives the length of each new countdown.
    /// </summary>
    public int minuteToGo = 30;
    private float lastTime;

    public bool shouldContinuToNextTime;
    public int secondsToGo;
    public int hoursToGo;

    // Use this for initialization
    private void Start() {

        
    }

    private void Awake() {
        // Dictionary.Add throws on a duplicate key, so the flag keeps registration to a single
        // time per instance.
        if (!initialized) {
            Initialize();
        }
    }

    #region Implementation

    private void Initialize() {
        lootWords.Add(dicKeyType, () => {
            var val = Convert.ToDateTime(PlayerPrefs.GetString(prefString)) - DateTime.Now;
            // Without the continue option the stored moment is not moved. Every later refresh then
            // sends the message again and shows emptyText.
            if (val.TotalSeconds <= 0) {
                if (shouldContinuToNextTime) {
                    Debug.Log("Sala yah ku update hora");
                    var extraSpan = new TimeSpan(hoursToGo, minuteToGo, secondsToGo);
                    var nextTime = DateTime.Now + extraSpan;
                    PlayerPrefs.SetString(prefString, nextTime.ToString());
                    UpdateStuff();
                } else {
                    UpdateStuff();
                }


                return emptyText;
            }

            // Only the minute and second parts are shown, so 4 minutes and 7 seconds left gives
            // "04:07".
            return string.Format("{0:00}:{1:00}", val.Minutes, val.Seconds);
        });
        initialized = true;
    }

    /// <summary>
    /// Starts a fresh countdown from now. TrainingPanel.Train sends a StartNextTime message, which
    /// a SubTimer on the same object receives.
    /// </summary>
    private void StartNextTime() {
        var extraSpan = new TimeSpan(hoursToGo, minuteToGo, secondsToGo);
        var nextTime = DateTime.Now + extraSpan;
        PlayerPrefs.SetString(prefString, nextTime.ToString());
    }

    private void UpdateLabel() {
        var outputWords = new object[keys.Length];
        for (var i = 0; i < keys.Length; i++) {
            // A key without a registered delegate fills its slot with emptyText, so the format
            // string still gets one argument per key.
            if (lootWords.ContainsKey(keys[i])) {
                outputWords[i] = lootWords[keys[i]]();
            } else {
                outputWords[i] = emptyText;
            }
        }

        if (timeText) {
            timeText.text = string.Format(text, outputWords);
            // The second TextMesh mirrors the text, so it must be assigned whenever timeText is.
            strockTimeTxt.text = timeText.text;
        }

        if (timeTextGui) {
            timeTextGui.text = string.Format(text, outputWords);
        }
    }


    // Update is called once per frame
    private void Update() {
        if (updateDelay <= 0) {
            return;
        }

        // Unscaled time keeps the refresh running while Time.timeScale is zero.
        if (lastTime + updateDelay > Time.unscaledTime) {
            return;
        }

        lastTime = Time.unscaledTime;
        UpdateLabel();
    }

    #endregion

    private void UpdateStuff() {
        // DontRequireReceiver lets the timer run on objects that have no GainSomethingByTime
        // handler.
        SendMessage("GainSomethingByTime", SendMessageOptions.DontRequireReceiver);
    }

    public delegate string lootWord();
}
