/*
 * Sets a uniform scale at start: resolutionSmall when the screen is exactly 1920 pixels wide, and
 * resolutionLarge for any other width.
 */
using UnityEngine;

public class ResolutionScale : MonoBehaviour
{

    public float resolutionSmall;
    public float resolutionLarge;

    // Use this for initialization
    void Start()
    {
        if (Screen.width == 1920)
        {
            transform.localScale = new Vector3(resolutionSmall, resolutionSmall, resolutionSmall);
        }
        else
        {
            transform.localScale = new Vector3(resolutionLarge, resolutionLarge, resolutionLarge);
        }
    }

    void ChangeBG()
    {

    }

}
