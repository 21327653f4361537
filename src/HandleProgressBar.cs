/*
 * Fills a UISlider from 0 to 1 over coolTimeMax seconds after Start. When it is full, it sets
 * checkProcess, shows introUI and hides progressBar. The slider reference is static.
 */
using UnityEngine;
public class HandleProgressBar : MonoBehaviour
{
    public float coolTimeMax = 0.5f;

    private float coolTime;
    public static UISlider slider = null;
    public GameObject progressBar;
    public GameObject introUI;
    public static bool checkProcess;
    public static int valueProcess;
    // Use this for initialization
    void Start()
    {
        slider = GetComponent<UISlider>();
        coolTime = coolTimeMax;
    }

    public bool IsUseSkill()
    {
        // A press while coolTime is under 1 restarts the countdown at coolTimeMax, so with the
        // default 0.5 any press starts the fill again from zero.
        if (coolTime < 1)
        {
            coolTime = coolTimeMax;
            return true;
        }
        return false;
    }
    public void Fire()
    {
        if (IsUseSkill())
        {
        }
    }
    void OnPress()
    {
        Fire();
    }

    void Update()
    {
        if (coolTime > 0)
        {
            coolTime -= Time.deltaTime;
            // With coolTimeMax 0.5, after 0.2 s coolTime is 0.3 and the value is 0.4. The last
            // step takes coolTime to zero or below, which gives a value of at least 1.
            float sliderValue = 1 - coolTime / coolTimeMax;
            slider.sliderValue = sliderValue;
            if (slider.sliderValue >= 1.0f)
            {
                checkProcess = true;
                introUI.SetActive(true);
                progressBar.SetActive(false);
            }
        }
    }
}
