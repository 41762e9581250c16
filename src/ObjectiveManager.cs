/*
 * Shows the current level's objective text at scene start and freezes time until the player
 * dismisses it. Start invokes objective, which for levels 0 to 9 activates the canvas, shows
 * text[currentLevel] and sets timeScale to 0. ok hides the canvas and restores normal time, and
 * menuBtnfn restores time before loading the start menu. Level 10 hides the canvas in Awake and
 * matches no case, so play starts unpaused.
 */
using UnityEngine;

public class ObjectiveManager : MonoBehaviour
{
    public string[] text;
    public GameObject canvs;
    public UnityEngine.UI.Text texto;
    void Awake()
    {
        if(PlayerPositionManager.currentLevel ==10)
        {
            canvs.SetActive(false);
        }
        
    }
    // Start is called before the first frame update
    void Start()
    {
        Invoke("objective", 0.0f);
    }

    public void objective()
    {
        
        // The cases differ only in their index, so text needs at least ten entries; any level
        // outside 0 to 9 leaves the canvas and time untouched.
        switch (PlayerPositionManager.currentLevel)
        {
            case 0:
                canvs.SetActive(true);
                texto.text = text[0];
                Time.timeScale = 0f;
                break;
            case 1:
                canvs.SetActive(true);
                texto.text = text[1];
                Time.timeScale = 0f;
                break;
            case 2:
                canvs.SetActive(true);
                texto.text = text[2];
                Time.timeScale = 0f;
                break;
            case 3:
                canvs.SetActive(true);
                texto.text = text[3];
                Time.timeScale = 0f;
                break;
            case 4:
                canvs.SetActive(true);
                texto.text = text[4];
                Time.timeScale = 0f;
                break;
            case 5:
                canvs.SetActive(true);
                texto.text = text[5];
                Time.timeScale = 0f;
                break;
            case 6:
                canvs.SetActive(true);
                texto.text = text[6];
                Time.timeScale = 0f;
                break;
            case 7:
                canvs.SetActive(true);
                texto.text = text[7];
                Time.timeScale = 0f;
                break;
            case 8:
                canvs.SetActive(true);
                texto.text = text[8];
                Time.timeScale = 0f;
                break;
            case 9:
                canvs.SetActive(true);
                texto.text = text[9];
                Time.timeScale = 0f;
                break;
        }
    }
    public void ok()
    {
        canvs.SetActive(false);
        // Without this, timeScale stays 0 after the objective and the level does not move.
        Time.timeScale = 1;
    }
    public void menuBtnfn()
    {
        Time.timeScale = 1;
        Application.LoadLevel("startMenu");
    }

}
