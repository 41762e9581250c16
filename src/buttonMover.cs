using UnityEngine;

/// <summary>
/// Slides a panel in or out and swaps which of the two toggle buttons is visible.
/// </summary>
public class buttonMover : MonoBehaviour
{
    public Animator mAnimator;
    public GameObject btn1, btn2;
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void panalMoverIN()
    {
        // Both flags are set on every call so the Animator never sees both true.
        mAnimator.SetBool("isIN",true);
        mAnimator.SetBool("isOut", false);
        Debug.Log("active mover");
        // btn1 opens the panel and btn2 closes it, so only the one for the opposite action is
        // shown.
        btn1.SetActive(false);
        btn2.SetActive(true);
    }
    public void panalMoverout()
    {
        mAnimator.SetBool("isOut",true);
        mAnimator.SetBool("isIN",false);
        Debug.Log("active mover out");
        btn2.SetActive(false);
        btn1.SetActive(true);
    }
}
