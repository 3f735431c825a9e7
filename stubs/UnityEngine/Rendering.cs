// Stand-in for Unity's camera, rendering, audio and animation classes. Nothing is drawn or heard:
// each keeps what it was told so that the game's scripts run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public RenderTexture targetTexture;

        // The first enabled camera tagged MainCamera.
        public static Camera main => Host.objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Screen pixels are world x and y; the viewport is measured from the camera's centre.
        public Vector3 ScreenToViewportPoint(Vector3 p) =>
            new Vector3((p.x - transform.position.x) / Screen.width, (p.y - transform.position.y) / Screen.height, p.z);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward);

        // The renderer is not rebuilt: the target stays blank.
        public void Render() { }
    }

    public class MeshRenderer : Behaviour
    {
        public Material material;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Mesh : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public bool HasProperty(string property) => colors.ContainsKey(property);
        public Color GetColor(string property) => colors.GetValueOrDefault(property);
        public void SetColor(string property, Color color) => colors[property] = color;
    }

    public class Texture : Object { }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        // The clip last played as a one-shot.
        public AudioClip oneShot;
        private float playedAt = float.NegativeInfinity;

        public bool isPlaying => clip != null && Time.time < playedAt + clip.length;
        public void Play() => playedAt = Time.time;
        public void PlayOneShot(AudioClip c) => oneShot = c;
    }

    public class AnimationClip : Object { }

    public class Animator : Behaviour
    {
        // The state last played.
        public string state;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
    }
}
