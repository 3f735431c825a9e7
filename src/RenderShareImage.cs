using UnityEngine;

/// <summary>
/// Renders the picture to share on the end screen with the camera on its object.
/// </summary>
public class RenderShareImage : MonoBehaviour
{
    public static RenderShareImage Instance;

    void Awake()
    {
        Instance = this;
    }

    public Texture GetTexture()
    {
        var cam = GetComponent<Camera>();
        if (cam == null)
            return null;

        var texture = new RenderTexture(Screen.width, Screen.height, 24);
        cam.targetTexture = texture;
        cam.Render();
        cam.targetTexture = null;
        return texture;
    }
}
