// The host part of the engine stand-in: what Unity itself does around the scripts, not Unity's API.
// It keeps the scene's objects, wakes them as they become active and runs the frame loop;
// the example and the tests build scenes and drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        private static List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static int frame;

        // A new object under parent, or a new inactive scene root: its fields are wired before it wakes.
        public static GameObject Create(string name, GameObject parent = null)
        {
            var g = new GameObject(name);
            if (parent == null) g.SetActive(false);
            else g.transform.SetParent(parent.transform, false);
            return g;
        }

        // One frame of dt seconds (scaled by Time.timeScale).
        public static void Step(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = Time.smoothDeltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var m in Scripts().Where(m => !m.started))
            {
                m.started = true;
                m.Call("Start");
            }
            Each("FixedUpdate");
            Triggers();
            Each("Update");
            var due = routines.Where(r => r.frame < frame && Time.time >= r.at).ToList();
            routines = routines.Except(due).ToList();
            foreach (var r in due.Where(r => r.owner && r.owner.gameObject.activeInHierarchy)) Resume(r.owner, r.routine);
            Each("LateUpdate");
            foreach (var o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
            Input.heldLastFrame = Input.buttonHeld;
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Step(dt);
        }

        // What the editor does to draw the scene's gizmos.
        public static void DrawGizmos()
        {
            foreach (var m in Scripts()) m.Call("OnDrawGizmos");
        }

        // Destroys the whole scene and sets the engine back as it starts.
        public static void Clear()
        {
            foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
            objects.Clear();
            pendingDestroy.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.buttonHeld = Input.heldLastFrame = false;
            Input.mousePosition = Vector3.zero;
            Screen.orientation = ScreenOrientation.Portrait;
            Application.isEditor = false;
            Application.openedURL = null;
            SceneManager.lastLoaded = -1;
        }

        private static IEnumerable<MonoBehaviour> Scripts() =>
            objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(m => m && m.isActiveAndEnabled);

        private static void Each(string message)
        {
            foreach (var m in Scripts().Where(m => m.started)) m.Call(message);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
        }

        // Sends OnTriggerEnter to both objects when a collider starts to overlap a trigger.
        private static void Triggers()
        {
            var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                }
            touching = now;
        }

        // Awake and OnEnable as an object becomes active, OnDisable as it goes inactive.
        internal static void Activate(GameObject g, bool on)
        {
            foreach (var m in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (g.activeInHierarchy != on) return;
                if (on) m.Wake();
                else if (m.enabled) m.Call("OnDisable");
            }
            foreach (var c in g.transform.children.ToArray())
                if (c.gameObject.activeSelf) Activate(c.gameObject, on);
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (var c in g.transform.children.ToArray()) DestroyNow(c.gameObject);
                foreach (var c in g.components.ToArray()) DestroyNow(c);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour m && m.awoken)
                {
                    if (m.isActiveAndEnabled) m.Call("OnDisable");
                    m.Call("OnDestroy");
                }
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }
    }
}
