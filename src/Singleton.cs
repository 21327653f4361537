using UnityEngine;

/// <summary>
/// Base for components reached through a static Instance: the first one awake, else the one found
/// in the scene. A second copy is kept, since every dialog carries its own DialogManager.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }
}
