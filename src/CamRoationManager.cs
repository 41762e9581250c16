using UnityEngine;

/// <summary>
/// Turns camHolder about its own Y axis from arrow keys or a horizontal swipe of the first touch;
/// both inputs are read every frame.
/// </summary>
public class CamRoationManager : MonoBehaviour
{
    public GameObject camHolder;
    public float rotationFactor;
    public float minSwipeDistY; //Vertical minimun needed distance for swipe
    public float minSwipeDistX; //Horizontal minimun needed distance for swipe

    /// <summary>
    /// Set only when a touch begins, so every Moved frame measures distance from the original touch
    /// point, not from the previous frame.
    /// </summary>
    private Vector2 startPos;
    
    // Update is called once per frame
    void Update()
    {
        onComputer();
        onMobile();

        
    }

    void onComputer()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // The left arrow calls rotateRight and the right arrow calls rotateLeft, so the key
            // direction is the reverse of the method name.
            rotateRight();
        }else if (Input.GetKey(KeyCode.RightArrow))
        {
            rotateLeft();
        }
    }

    void onMobile()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    startPos = touch.position;
                    break;
                case TouchPhase.Moved:
                    //If Horizontal Movement
                    var horizontalMove = (new Vector3(touch.position.x, 0, 0) -
                                        new Vector3(startPos.x, 0, 0)).magnitude;
                    // Once past the threshold, rotation repeats on every Moved frame until the
                    // finger lifts; a short swipe under minSwipeDistX does nothing.
                    if (horizontalMove > minSwipeDistX)
                    {
                        var xMove = Mathf.Sign(touch.position.x - startPos.x);
                        if (xMove > 0)
                        {
                            //Move Right
                            rotateRight();
                        }
                        else if (xMove < 0)
                        {
                            //Move Left
                            rotateLeft();
                        }
                    }
                    break;
            }
        }
        
    }
    void rotateLeft()
    {
        // Each call turns by rotationFactor degrees about the holder's own Y axis, whatever its heading.
        camHolder.transform.Rotate(0, -rotationFactor, 0);

    }
    void rotateRight()
    {
        camHolder.transform.Rotate(0, rotationFactor, 0);
    }
}
