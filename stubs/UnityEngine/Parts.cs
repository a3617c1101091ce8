// A plain stand-in for the Unity engine's camera, screen capture, audio, sprites, 2D colliders
// and UI, which these machines lack: no renderer, sound device or physics is rebuilt.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera of size 5 over a 1600 x 1000 screen, centred on its position.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1600, pixelHeight = 1000;

        public static Camera main => Engine.objects.Where(o => o.live).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return transform.position + new Vector3((screen.x / pixelWidth * 2 - 1) * halfWidth, (screen.y / pixelHeight * 2 - 1) * halfHeight, screen.z);
        }
    }

    public static class ScreenCapture
    {
        /// <summary>No renderer: writes a blank 1 x 1 PNG placeholder at the path.</summary>
        public static void CaptureScreenshot(string filename) => File.WriteAllBytes(filename, System.Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>No sound device: writes the clip's name to the console.</summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color;
    }

    /// <summary>A circle of radius around its transform; overlaps are found by Engine.Step.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Text : Component
    {
        public string text;
    }
}
