// Stand-ins for two store assets that src/ calls: the Realistic Car Controller's shared settings, and a
// minimap asset's marker component (nothing is drawn; src/ only removes it).
using UnityEngine;

public class RCC_Settings
{
    internal static RCC_Settings current;
    public static RCC_Settings instance => current ??= new RCC_Settings();

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class MapMarker : MonoBehaviour { }
