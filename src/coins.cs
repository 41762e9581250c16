using UnityEngine;
using UnityEngine.UI;


public class coins : MonoBehaviour
{
    public GameObject countText;
    // Start is called before the first frame update
    void Start()
    {
        // Set once at Start, so the label does not follow later changes to "count".
        countText.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("count").ToString();
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
