using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Vehicle selection screen that cycles through three vehicles and saves the choice.
/// </summary>
public class SelectionManager : MonoBehaviour
{
   
    // Array of vehicles
    public GameObject[] vehicles;
    // Array of description of vehicles
    public GameObject[] descriptions;
    public string levelName;
    // number of vehicles
    int index;
    /// <summary>
    /// Resets timeScale, which may still be slowed from a previous scene.
    /// </summary>
    void Awake()
    {
        Time.timeScale = 1;
    }

    public void backToMain()
    {
        Application.LoadLevel("StartMenu");
    }
    // Selected vehicle load specific scene based on the btn clicked.
    // player preffs control the variable and save when button is clicked.
    public void vehiclesSelection(int num)
    {

        // The choice is saved as "selectedVehicle" before the scene named in levelName is loaded.
        PlayerPrefs.SetInt("selectedVehicle",num);
        Application.LoadLevel(levelName);
        
    }
    // change description of player on condition
    // desplay at clicking the button
    public void changeDiscription(int number)
    {
        for(int n = 0; n < descriptions.Length; n++)
        {
            if (number == n)
            {
                descriptions[n].SetActive(true);
            }
            else
            {
                descriptions[n].SetActive(false);
            }
        }
    }
    // This is function to show and hide vehicle Right and left.
    void showAndHide(int number)
    {
        for(int n = 0; n < vehicles.Length; n++)
        {
            if(number == n)
            {
                vehicles[n].SetActive(true);
            }
            else
            {
                vehicles[n].SetActive(false);
            }
        }
    }
    // move left
    public void moveLeft()
    {
        // The index cycles from 0 to 2, so left from 0 wraps to 2.
        if(index <=0)
        {
            index = 2;
        }
        else
        {
            index -=1;
        }
        showAndHide(index);
        changeDiscription(index);
    }
    // move Right
    public void moveRight()
    {
        // Right from 2 wraps to 0.
        if (index >= 2)
        {
            index = 0;
        }
        else
        {
            index += 1;
        }
        showAndHide(index);
        changeDiscription(index);
    }
}
