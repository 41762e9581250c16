/*
 * Locks or unlocks the customisation buttons from saved PlayerPrefs flags. Awake reads ten keys,
 * five colours then five vinals, and Start copies them into an array in that order before
 * lockUnlock sets each button. watchAdToUnlock opens the ad dialog and remembers a key;
 * unlockColorAndVinal then writes 1 under that key and reruns Awake and Start to refresh every
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorLockManager : MonoBehaviour
{
    string saveThisPrefs;
    public GameObject[] colorBTN;
    public GameObject watchAdDailog;
    private int colorOne, colorTwo, colorThree, colorFour, colorFive, vinalOne, vinalTwo, vinalThree, vinalFour, vinalFive;
    /// <summary>
    /// Index n lines up with colorBTN[n], so the button array must hold the five colour buttons
    /// followed by the five vinal buttons.
    /// </summary>
    private int[] ColorsAndVinal = new int[10];
    void Awake()
    {
        watchAdDailog.SetActive(false);

        colorOne = PlayerPrefs.GetInt("colorOne");
        colorTwo = PlayerPrefs.GetInt("colorTwo");
        colorThree = PlayerPrefs.GetInt("colorThree");
        colorFour = PlayerPrefs.GetInt("colorFour");
        colorFive = PlayerPrefs.GetInt("colorFive");
        vinalOne = PlayerPrefs.GetInt("vinalOne");
        vinalTwo = PlayerPrefs.GetInt("vinalTwo");
        vinalThree = PlayerPrefs.GetInt("vinalThree");
        vinalFour = PlayerPrefs.GetInt("vinalFour");
        vinalFive = PlayerPrefs.GetInt("vinalFive");

    }
    // Start is called before the first frame update
    void Start()
    {
        ColorsAndVinal[0] = colorOne;
        ColorsAndVinal[1] = colorTwo;
        ColorsAndVinal[2] = colorThree;
        ColorsAndVinal[3] = colorFour;
        ColorsAndVinal[4] = colorFive;
        ColorsAndVinal[5] = vinalOne;
        ColorsAndVinal[6] = vinalTwo;
        ColorsAndVinal[7] = vinalThree;
        ColorsAndVinal[8] = vinalFour;
        ColorsAndVinal[9] = vinalFive;
        lockUnlock();
    }

    void lockUnlock()
    {
        for (int n = 0; n < ColorsAndVinal.Length; n++)
        {
            int num = ColorsAndVinal[n] ;
            // A key that was never saved reads as 0, so anything not yet unlocked stays
            // non-interactable.
            if (num == 0)
            {
                Debug.Log("value of num is now  " + num);
                colorBTN[n].transform.GetComponent<Button>().interactable = false;

            }
            else

            {
                Debug.Log("try to get child of " + colorBTN[n].transform.name);
                // Child 1 is destroyed and the button enabled only while more than one child
                // remains; a button with a single child keeps its current interactable state.
                if(colorBTN[n].transform.childCount>1)
                {
                    Destroy(colorBTN[n].transform.GetChild(1).gameObject);
                    colorBTN[n].transform.GetComponent<Button>().interactable = true;
                }
              
            }
        }
    }
    public void watchAdToUnlock(string playerPrefsKey)
    {
        watchAdDailog.SetActive(true);
        saveThisPrefs = playerPrefsKey;
    }
    public void hideWatchAd()
    {
        watchAdDailog.SetActive(false);
    }
    public void unlockColorAndVinal()
    {
        // saveThisPrefs is set only by watchAdToUnlock, so this must run after it; calling Awake
        // again also hides the dialog.
        PlayerPrefs.SetInt(saveThisPrefs, 1);
        Debug.Log(saveThisPrefs+" is saved with the value of 1");
        Awake();
        Start();

    }
}
