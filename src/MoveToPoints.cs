using UnityEngine;

/// <summary>
/// Walks its object from point to point at speed, back to the first after the last.
/// </summary>
public class MoveToPoints : MonoBehaviour
{
    public Transform[] points;
    public float speed = 2f;
    int current;

    void Update()
    {
        if (points == null || points.Length == 0)
        {
            return;
        }
        Vector3 target = points[current].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            current = (current + 1) % points.Length;
        }
    }
}
