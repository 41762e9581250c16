using UnityEngine;

/// <summary>
/// Component holding a car GameObject reference, assigned in the Inspector.
/// </summary>
public class positionManagerForRebot : MonoBehaviour
{
    public GameObject limo;
    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
