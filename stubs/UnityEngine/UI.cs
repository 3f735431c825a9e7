// Stand-in for Unity's UI graphics (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement).
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The index of the scene last asked for; loading it is the host part's work.
        public static int lastLoaded = -1;
        public static void LoadScene(int sceneBuildIndex) => lastLoaded = sceneBuildIndex;
    }
}
