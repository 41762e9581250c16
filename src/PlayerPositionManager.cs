/*
 * Sets up the scene for the level stored in the static currentLevel, which menus set before
 * loading. Start keeps the map and level items at that index and destroys the rest. It then moves
 * playerHolder to the matching spawn point and disables the other spawn points.
 */
using UnityEngine;

public class PlayerPositionManager : MonoBehaviour
{
    public GameObject[] playerPositions;
    public GameObject[] levelItems;
    public GameObject[] maps;
    public GameObject playerHolder;//playerPrefabs
    public static int currentLevel;
    
    void Awake()
    {
      
    }
    // Start is called before the first frame update
    void Start()
    {
        // If currentLevel is 10 and an array has fewer than eleven entries, no index matches and
        // every map or item in it is destroyed.
        showHideLevelItems(currentLevel);
        showMap(currentLevel);
        // If playerHolder is missing, only the positioning step is skipped.
        if (playerHolder)
        {
            setPlayerPosition(currentLevel);
        }
        
        Debug.Log(currentLevel);

    }
    
    void showMap(int num)
    {
        for(int n = 0; n < maps.Length; n++)
        {
        
            if (n == num)
            {
                maps[n].SetActive(true);
            }
            else
            {
                Destroy(maps[n]);
            }
        }
    }
    
    void showHideLevelItems(int num)
    {
        for (int n =0; n <levelItems.Length;n++)
        {
            if(n== num)
            {
                 levelItems[n].SetActive(true);
            }
            else
            {
                Destroy(levelItems[n]);
            }
        }
    }
    void setPlayerPosition(int num)
    {
        
        
        for (int n = 0; n < playerPositions.Length; n++)
        {
            if(n == num)
            {
                playerHolder.transform.position = playerPositions[n].transform.position;
                playerHolder.transform.rotation = playerPositions[n].transform.rotation;
            }
            else
            {
               playerPositions[n].SetActive(false);
            }
        }
    }
}
