using UnityEngine;


/// <summary>
/// Holds a timer value and overlay reference; Start and Update run no code.
/// </summary>
public class TimerClock : MonoBehaviour
{

    private UILabel timerClock;
    public static TimerClock clock;
    public GameObject alpha;

    public float myTimer = 4F;

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
      
    }

}
