/*
 * Moves this NGUI object with a 1.5-second TweenPosition. When the tween finishes, FinishFade
 * removes the tweener, hides the object and returns it to the position saved by AddTweenValue.
 */
using UnityEngine;

public class DestroyTween : MonoBehaviour
{
    private Vector3 position;
    public void AddTweenValue(GameObject moveTo)
    {
        position = gameObject.transform.position;
        // The target is 200 units above moveTo.
        TweenPosition tween = TweenPosition.Begin(gameObject, 1.5f, new Vector3(moveTo.transform.position.x, moveTo.transform.position.y + 200, moveTo.transform.position.z));
        EventDelegate.Add(tween.onFinished, FinishFade);
    }
    public void AddTweenHero()
    {

        // No position is saved here, so FinishFade restores whatever AddTweenValue last stored, or
        // zero if it never ran.
        TweenPosition tween = TweenPosition.Begin(gameObject, 1.5f, Vector3.zero);
        EventDelegate.Add(tween.onFinished, FinishFade);
    }
    void FinishFade()
    {
        UITweener tt = gameObject.GetComponent<UITweener>();
        if (tt != null)
        {
            Destroy(tt);
        }
        NGUITools.SetActive(gameObject, false);
        transform.position = position;
    }
    void FinishFadeHero()
    {
        Destroy(gameObject);
    }
}
