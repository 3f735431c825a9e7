// Stand-in for Unity's device and diagnostics classes: Time, Input, Screen, Application, Debug, Gizmos, JsonUtility.
// The host part (Host.cs, the example, the tests) sets what a device would: time, the mouse, the screen.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, smoothDeltaTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        // Set by the host part: whether the first mouse button is held down.
        public static bool buttonHeld;
        internal static bool heldLastFrame;

        public static bool GetMouseButton(int button) => buttonHeld;
        public static bool GetMouseButtonUp(int button) => heldLastFrame && !buttonHeld;
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static int width = 1080, height = 1920;
    }

    public static class Application
    {
        public static bool isEditor;
        public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistent-data");
        // The last address asked for: nothing is opened here.
        public static string openedURL;
        public static void OpenURL(string url) => openedURL = url;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    // Each draw is written out as a line.
    public static class Gizmos
    {
        public static Color color;
        public static Matrix4x4 matrix;
        public static void DrawCube(Vector3 center, Vector3 size) => Draw($"cube {center} size {size}");
        public static void DrawSphere(Vector3 center, float radius) => Draw($"sphere {center} radius {radius:0.##}");
        public static void DrawMesh(Mesh mesh) => Draw($"mesh {mesh?.name}");
        private static void Draw(string shape) => Console.WriteLine($"Gizmo {shape} {color} {matrix}");
    }
}

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly System.Text.Json.JsonSerializerOptions Options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), Options);
    }
}
