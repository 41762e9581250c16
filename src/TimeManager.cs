using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down from times[currentLevel] and fails the level at zero, except on level 10, which
/// shows no timer.
/// </summary>
public class TimeManager : MonoBehaviour {

    public Text timerText;
    public float[] times;
    private float startTime;
    /// <summary>
    /// Static, so it survives scene loads; Start resets it for each level.
    /// </summary>
    public static bool isTimerStoped = false;
	public GameManager mGameManager;

    void Awake() {
        // Levels outside 0–9 match no case and leave startTime at 0.
        timeSetter(PlayerPositionManager.currentLevel);
    }

    // Use this for initialization
    void Start() {
        isTimerStoped = false;
    }

    // Update is called once per frame
    void Update() {
        if (!isTimerStoped) {
            startTime -= Time.deltaTime;

            // Example: 75.4 seconds left gives minutes 1, fraction 15, shown as "00:01:15".
            float minutes = Mathf.Floor(startTime / 60);
            float seconds = startTime % 60;
            float fraction = Mathf.Floor(seconds * 1);

            if(PlayerPositionManager.currentLevel != 10)
            timerText.text = "00:" + string.Format("{0:00}:{1:00}", minutes, fraction);

            if (startTime <= 0 && PlayerPositionManager.currentLevel != 10) {
                mGameManager.levelFailed();
                Debug.Log("Inside Timer Class");
                // Stopping here makes levelFailed run only once.
                isTimerStoped = true;
            }
        }
    }

    void timeSetter(int number)
    {
        switch (number)
        {
            case 0:
                startTime = times[0];
                break;
            case 1:
                startTime = times[1];
                break;
            case 2:
                startTime = times[2];
                break;
            case 3:
                startTime = times[3];
                break;
            case 4:
                startTime = times[4];
                break;
            case 5:
                startTime = times[5];
                break;
            case 6:
                startTime = times[6];
                break;
            case 7:
                startTime = times[7];
                break;
            case 8:
                startTime = times[8];
                break;
            case 9:
                startTime = times[9];
                break;
        }
    }
}
