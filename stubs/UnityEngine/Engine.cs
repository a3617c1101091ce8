// A plain stand-in for the Unity engine's player loop, which these machines lack: it runs the
// scene's frames (Start, Update, coroutines, 2D trigger contacts, destroys) and keeps PlayerPrefs.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        private static List<(Component owner, IEnumerator routine, float at)> routines = new List<(Component, IEnumerator, float)>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static float now;

        public static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            now = 0;
            Time.frameCount = 0;
        }

        /// <summary>Runs one frame over the active objects.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            List<Component> live = objects.Where(o => o.live).SelectMany(o => o.components).ToList();
            foreach (Component c in live.Where(c => !c.started))
            {
                c.started = true;
                c.Call("Start");
            }
            foreach (Component c in live.Where(c => c.gameObject.live)) c.Call("Update");

            var waiting = routines;
            routines = new List<(Component, IEnumerator, float)>();
            foreach (var r in waiting.Where(r => !r.owner.gameObject.destroyed))
            {
                if (now >= r.at) Resume(r.owner, r.routine);
                else routines.Add(r);
            }

            Contacts();
            foreach (GameObject g in doomed.ToList()) Remove(g);
            doomed.Clear();
            Time.frameCount++;
        }

        internal static void Resume(Component owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Calls OnTriggerEnter2D on both objects when two colliders come to overlap, once until they part.</summary>
        private static void Contacts()
        {
            List<Collider2D> colliders = objects.Where(o => o.live).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (new Vector2(d.x, d.y).magnitude >= a.radius + b.radius) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        // Every overlapping pair gets OnTriggerEnter2D here, with no Rigidbody2D
                        // or isTrigger check; Unity sends it only when one collider is a trigger
                        // and one object has a Rigidbody2D.
                        foreach (Component c in a.gameObject.components.ToList()) c.Call("OnTriggerEnter2D", b);
                        foreach (Component c in b.gameObject.components.ToList()) c.Call("OnTriggerEnter2D", a);
                    }
                }
        }

        private static void Remove(GameObject g)
        {
            g.destroyed = true;
            g.transform.parent = null;
            objects.Remove(g);
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static int frameCount;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, not to Unity's console.
        /// </summary>
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }

    /// <summary>Kept in a plain text file in the working folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity keeps PlayerPrefs in per-platform storage, such as the registry on Windows, not in
        /// a file in the working folder.
        /// </summary>
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }
}
