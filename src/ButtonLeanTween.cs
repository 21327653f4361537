/*
 * Animates this object's scale with LeanTween. Start can run an endless 5% ping-pong pulse, and
 * ButtonScale plays a press bounce that grows to 110% and then returns to 100%.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLeanTween : MonoBehaviour
{
    public bool isLoop = true;
    public LeanTweenType leanTweenType = LeanTweenType.easeInOutBounce;
    public float timeDelay = 0.3f;
    // Start is called before the first frame update
    void Start()
    {
        if (isLoop)
        {
            LeanTween.scale(this.gameObject, new Vector3(1.05f, 1.05f, 1.05f), 0.5f).setLoopPingPong();
        }
    }

    public void ButtonScale()
    {
        // The return to scale 1 is chained in the completion callback, so the shrink starts only
        // after the grow finishes. Each half lasts timeDelay seconds.
        LeanTween.scale(this.gameObject, new Vector3(1.1f, 1.1f, 1.1f), timeDelay).setEase(leanTweenType).setOnComplete(() =>
        {
            BackScale();
        });
    }
    void BackScale()
    {
        LeanTween.scale(this.gameObject, new Vector3(1, 1, 1), timeDelay);
    }
}
