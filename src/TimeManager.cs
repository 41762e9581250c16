/*
 * Counts down the current level's time limit and shows it in timerText as a clock each frame. When
 * time runs out, it calls levelFailed on mGameManager and sets the static stop flag, which freezes
 * the countdown so the failure fires once. Level 10 never updates the text or fails, though its
 * time keeps dropping below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

    public Text timerText;
    /// <summary>
    /// Indexed by level number, so it needs an entry for every level from 0 up to the one being
    /// played.
    /// </summary>
    public float[] times;
    private float timeLeft;
    public static bool isTimerStoped = false;
	public GameManager mGameManager;

    void Awake() {
        // Levels outside 0–9 match no case and leave timeLeft at 0.
        timeSetter(PlayerPositionManager.currentLevel);
    }

    // Use this for initialization
    void Start() {
        // The flag is static and outlives scene loads, so without this reset a timer stopped by an
        // earlier failure would stay frozen.
        isTimerStoped = false;
    }

    // Update is called once per frame
    void Update() {
        if (!isTimerStoped) {
            timeLeft -= Time.deltaTime;

            // Example: 75.4 seconds left gives minutes 1, wholeSeconds 15, shown as "00:01:15".
            float minutes = Mathf.Floor(timeLeft / 60);
            float seconds = timeLeft % 60;
            float wholeSeconds = Mathf.Floor(seconds);

            if(PlayerPositionManager.currentLevel != 10)
            timerText.text = "00:" + string.Format("{0:00}:{1:00}", minutes, wholeSeconds);

            if (timeLeft <= 0 && PlayerPositionManager.currentLevel != 10) {
                mGameManager.levelFailed();
                Debug.Log("Inside Timer Class");
                // Stops later frames from calling levelFailed again while timeLeft stays at or
                // below zero.
                isTimerStoped = true;
            }
        }
    }

    void timeSetter(int number)
    {
        switch (number)
        {
            case 0:
                timeLeft = times[0];
                break;
            case 1:
                timeLeft = times[1];
                break;
            case 2:
                timeLeft = times[2];
                break;
            case 3:
                timeLeft = times[3];
                break;
            case 4:
                timeLeft = times[4];
                break;
            case 5:
                timeLeft = times[5];
                break;
            case 6:
                timeLeft = times[6];
                break;
            case 7:
                timeLeft = times[7];
                break;
            case 8:
                timeLeft = times[8];
                break;
            case 9:
                timeLeft = times[9];
                break;
        }
    }
}
