using UnityEngine;

public static class RendererExtensions
{
    /// <summary>
    /// True while the renderer's bounds overlap the orthographic camera's view.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        float halfHeight = camera.orthographicSize;
        Vector3 view = new Vector3(halfHeight * camera.aspect * 2, halfHeight * 2, 0);
        return new Bounds(camera.transform.position, view).Intersects(renderer.bounds);
    }
}
