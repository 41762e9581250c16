using UnityEngine;

/// <summary>
/// Opens a link that the caller passes in, usually from a UI button event.
/// </summary>
public class AddManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OpenThisLink(string link)
    {
        // The string goes straight to the operating system's URL handler.
        Application.OpenURL(link);
    }
}
