using UnityEngine;

/// <summary>
/// Keeps this object pointed at the object tagged "Destination".
/// </summary>
public class ArrowManager : MonoBehaviour
{
    public GameObject FinishLine;
    public GameObject arrow;
    // Start is called before the first frame update
    void Start()
    {
        // FindGameObjectWithTag only finds active objects, so this can be null at start.
        FinishLine = GameObject.FindGameObjectWithTag("Destination");
        if (PlayerPositionManager.currentLevel == 7)
        {
            // Level 7 has no arrow.
            arrow.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A destroyed destination also compares equal to null here, so the search is retried every
        // frame until one exists.
        if(FinishLine ==null)
        {
            FinishLine = GameObject.FindGameObjectWithTag("Destination");
        }
        else
        {
            transform.LookAt(FinishLine.transform);
        }
        
    }
}
