/*
 * Start sets the dialog's scale to 1 unless the OP1 pref is "0", the Rated pref is 1, or isExit is
 * set. ButtonX deactivates it.
 */
using UnityEngine;

public class DialogMoreGame : MonoBehaviour
{
    public GameObject ButtonX;
    public GameObject ButtonPlayMore;
    public static bool isExit = false;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("OP1") == "0")
        {
            return;
        }
        if (PlayerPrefs.GetInt("Rated") != 1 && !isExit)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void ClickButtonX()
    {
        gameObject.SetActive(false);
    }

}
