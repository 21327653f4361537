/*
 * Keeps the player bar's value, starting at 1, and exposes its UISlider statically.
 */
using UnityEngine;

public class HandleProgressBarPlayer : MonoBehaviour
{
    public static float valueProcess = 1;
    public static UISlider slider;
	void Start ()
    {
        slider = GetComponent<UISlider>();
    }

}
