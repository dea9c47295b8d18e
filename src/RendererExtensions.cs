using UnityEngine;

public static class RendererExtensions
{
    /// <summary>
    /// True when the renderer's position lies within the camera's view; enabled does not count.
    /// </summary>
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Vector3 min = camera.ScreenToWorldPoint(new Vector3(0, 0, 0));
        Vector3 max = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        Vector3 position = renderer.transform.position;
        return position.x >= min.x && position.x <= max.x && position.y >= min.y && position.y <= max.y;
    }
}
