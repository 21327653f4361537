/*
 * Static event hub: other code assigns handlers to the delegate fields, and each static call
 * method forwards its argument to that handler, doing nothing when none is assigned.
 */
using UnityEngine;
public class DelegateManager : MonoBehaviour
{
    public delegate void EventDialog(bool state);
    public delegate void EventCollectItem(int num);

    /// <summary>
    /// Plain fields, so assigning with = replaces any earlier handler, while += adds to it.
    /// </summary>
    public static EventDialog dlgDialog;
    public static EventCollectItem dlgCollectLamp;
    public static EventCollectItem dlgCollectCoins;

    // Use this for initialization
    void Start()
    {

    }

    public static void CollectLam(int num)
    {
        if(dlgCollectLamp != null)
        {
            dlgCollectLamp(num);
        }
    }


    public static void CollectCoins(int num)
    {
        if (dlgCollectCoins != null)
        {
            dlgCollectCoins(num);
        }
    }

    public static void CallDialog(bool state)
    {
        if(dlgDialog != null)
        {
            dlgDialog(state);
        }
    }
}  
