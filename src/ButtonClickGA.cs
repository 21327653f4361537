using UnityEngine;

public class ButtonClickGA : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Assigned as a button click target; calling it runs no code.
    /// </summary>
    public void OnClick()
    {

    }
}
