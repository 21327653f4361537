/*
 * Keeps one copy of this object across scene loads, and any later copy destroys itself in Awake.
 */
using UnityEngine;

public class DestroyGo : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
}
