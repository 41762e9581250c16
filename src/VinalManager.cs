using UnityEngine;

/// <summary>
/// Carries the colour and vinal picked in the garage over to the car in play.
/// </summary>
public class VinalManager : MonoBehaviour
{
    public static Color SELECTED_COLOR;
    public static int SELECTED_VINAL;
}
