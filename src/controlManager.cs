/*
 * Switches vehicle steering input through the shared RCC_Settings instance, with one button method
 * per mode: steering wheel, arrow buttons or tilt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class controlManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void stairing()
    {
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        Debug.Log("steering function");
    }
    public void arrows()
    {
        // Arrow mode is both flags off; each method sets both flags, so only one mode is active
        // after any call.
        RCC_Settings.instance.useAccelerometerForSteering = false;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        Debug.Log("arrows function");

    }
    public void tilt()
    {
        RCC_Settings.instance.useAccelerometerForSteering = true;
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        Debug.Log("tilt function");

    }

}
