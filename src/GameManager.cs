/*
 * Controls in-level menus, pausing and progress. Awake resets time and hides the pause, failed and
 * complete menus, and other scripts call levelFailed or levelComplete to show a menu, slow time
 * and show an ad through Kaizen. nextLevel saves an unlock flag for the following level before
 * incrementing PlayerPositionManager.currentLevel and loading level selection. Level 10 hides the
 * arrow and the coin, distance and time bars.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject levelFailedMenu;
    public GameObject levelCompleteMenu;
    public GameObject coinBar;
    public GameObject distanceBar;
    public GameObject timeBar;
    public GameObject arrow;
    float time = 180.0f;
    private Kaizen ads;
    void Awake()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        if(PlayerPositionManager.currentLevel == 10)
        {
            arrow.SetActive(false);
        }
        ads = FindObjectOfType<Kaizen>();

    

    }

    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPositionManager.currentLevel==10)
        {
            coinBar.SetActive(false);
            distanceBar.SetActive(false);
            timeBar.SetActive(false);

        }
       
    }
    public void pauseGame()
    {
        pauseMenu.SetActive(true);
        // Time is slowed to 0.01 rather than stopped, so physics and scheduled Invokes still
        // advance at one hundredth speed.
        Time.timeScale = 0.01f;
    }
    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
    }
    public void restartGame()
    {
        Application.LoadLevel("loading");
        ads.ShowAds();
    }
    
    public void levelFailed()
    {
       
        levelFailedMenu.SetActive(true);
        Time.timeScale = 0.01f;
        ads.ShowAds();
    }
    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true); 
        Time.timeScale = 0.01f;
        ads.ShowAds();
    }
    /// <summary>
    /// Case k unlocks the level shown as k+2: finishing currentLevel 0 writes "levelTwo", and
    /// currentLevel 8 writes "levelTen". Levels 9 and above write nothing. The keys must match the
    /// spellings LevelLockManager reads, including "levelThere".
    /// </summary>
    void unlockLevels(int number)
    {
        switch(number)
        {
            case 0:
                PlayerPrefs.SetInt("levelTwo",1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("levelFour",1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("levelNine",1);
                break;
            case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;
        }
    }

    public void nextLevel()
    {
        unlockLevels(PlayerPositionManager.currentLevel);
        // Incrementing after unlocking ties the flag to the level just finished; for example,
        // currentLevel 3 writes "levelFive" and then becomes 4.
        PlayerPositionManager.currentLevel++;
        Application.LoadLevel("levelSelection");
    }
    public void backToMain()
    {
        // The menus leave timeScale at 0.01, so it is restored before leaving.
        Time.timeScale = 1f;
        Application.LoadLevel("startMenu");
    }
    
}
