/*
 * Copies the static valueProcess, which BossControler2 lowers per hit, into the slider every
 * frame.
 */
using UnityEngine;

public class ProgressBarBoss : MonoBehaviour
{
    public static float valueProcess = 1;
    public static UISlider slider;
	void Start ()
    {
        slider = GetComponent<UISlider>();
    }
    void Update()
    {
        slider.value = valueProcess;
    }
}
