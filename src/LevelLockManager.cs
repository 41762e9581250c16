using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Locks or unlocks the level buttons on the selection screen and shows an ad on entry.
/// </summary>
public class LevelLockManager : MonoBehaviour
{
    public Scrollbar viewSlider;
    public float slideValue;
    private Kaizen ads;
    int levelTwo, levelThere, levelFour, levelFive, levelSix, levelSeven, levelEight, levelNine, levelTen;

    // Array of buttons.
    public GameObject[] buttons;
    // int and array of interactable variables.
    private int[] levelLocks = new int[9];
    void Awake()
    {
        ads = FindObjectOfType<Kaizen>();
        // Getting the values of the PlayerPrefs and putting them into the value of int.
        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThere = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");
    }
    // Start is called before the first frame update
    void Start()
    {
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThere;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;
        lockUnlock();
        ads.ShowAds();
    }

    void lockUnlock()
    {
        for (int n = 0; n < levelLocks.Length; n++)
        {
            int num = levelLocks[n];
            // A missing key reads as 0, so the level stays locked.
            if (num == 0) // Checking condition
            {
                Debug.Log("value of num is now  " + num);//Printing value.
                //Make button interactable false if the value is 0.
                buttons[n].transform.GetComponent<Button>().interactable = false;

            }
            else

            {

                // An unlocked button loses its second child, so every button with a nonzero flag
                // needs at least two children.
                Destroy(buttons[n].transform.GetChild(1).gameObject);
            }
        }
    }
    // This is function to start level selected level.
    public void startLevel(int levelNumber)
    {
        // A zero-based index used by PlayerPositionManager to pick the map, items and spawn point.
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("loading");
    }
    public void backToMain()
    {
        Application.LoadLevel("select_mode");
    }
    public void moveLeft()
    {
        // A Scrollbar clamps its value to 0 to 1, so repeated presses stop at the ends.
        viewSlider.value += slideValue;
    }
    public void moveRight()
    {
        viewSlider.value -= slideValue;
    }
}
