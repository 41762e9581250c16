/*
 * Drives the car customisation screen: buttons recolour a shared body material or show one vinal
 * object, and each choice is also stored in VinalManager's static fields. Start resets the
 * material to the first colour, shows the colour panel and hides the help object after seven
 * seconds, while showColors and showVinals swap the two panels.
 */
using UnityEngine;
public class ColorManager : MonoBehaviour
{
    public Material carBodyMaterial;
    public Color[] colors;
    public GameObject[] vinals;
    public GameObject ColorHolder, VinalHolder, help;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("helpShowOff",7.0f);
        VinalHolder.SetActive(false);
        ColorHolder.SetActive(true);
        // Setting a shared material's colour changes every renderer that uses this material.
        carBodyMaterial.color = colors[0];
    }
    public void ChangeColorNow(int Number)
    {
        // Numbers 0 to 5 all behave the same way, so colors needs at least six entries; any other
        // number leaves both the material and the stored colour unchanged.
        switch(Number)
        {
            case 0:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 1:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 2:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 3:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 4:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
            case 5:
                carBodyMaterial.color = colors[Number];
                VinalManager.SELECTED_COLOR = colors[Number];
                break;
        }


    }
    public void applyVinals(int number)
    {
        // Only the object at number stays shown; an out-of-range number hides every vinal and
        // leaves SELECTED_VINAL as it was.
        for (int n = 0; n < vinals.Length; n++)
        {
            if (n == number)
            {
                vinals[n].SetActive(true);
                VinalManager.SELECTED_VINAL = number;


            }
            else
            {
                vinals[n].SetActive(false);

            }
        }
    }
    public void showColors()
    {
        ColorHolder.SetActive(true);
        VinalHolder.SetActive(false);
    }
    public void showVinals()
    {
        VinalHolder.SetActive(true);
        ColorHolder.SetActive(false);
    }
    void helpShowOff()
    {
        help.SetActive(false);
    }
}
