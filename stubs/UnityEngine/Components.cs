// Stand-in for the Unity engine's built-in components and assets the scripts use. Nothing is drawn
// or played: each keeps the state the scripts set and read, and moves or hit-tests as section 2 of
// the design says.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>The transform's position is a fraction of the screen; the inset is in pixels.</summary>
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>()) if (c.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>Orthographic: the camera's position at the screen's centre, orthographicSize units up to the top edge.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction: the first active box collider holding the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
            {
                Vector3 c = box.transform.position;
                if (box.enabled && Math.Abs(origin.x - c.x) <= box.size.x / 2 && Math.Abs(origin.y - c.y) <= box.size.y / 2)
                    return new RaycastHit2D { collider = box };
            }
            return new RaycastHit2D();
        }
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            Engine.ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>A unit mass: an impulse adds straight to the velocity.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = mode == ForceMode.Impulse ? velocity + force : velocity;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool moving;

        public bool SetDestination(Vector3 target) { destination = target; moving = true; return true; }
        public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

        /// <summary>Moves straight toward the destination at speed units a second.</summary>
        internal override void Tick()
        {
            if (!moving) return;
            float left = remainingDistance, step = speed * Time.deltaTime;
            transform.position = step >= left ? destination : transform.position + (destination - transform.position) * (step / left);
        }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, int> ints = new Dictionary<string, int>();
        int state;

        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void Play(int stateNameHash) { state = stateNameHash; }
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        public void Play() { playing = enabled; }
        public bool isPlaying { get { return playing; } }
    }

    /// <summary>
    /// A real HTTP GET, started at once. When UNITY_WWW_SERVER is set it replaces the scheme, host
    /// and port of the address, so fixed hosts are answered by a server on this machine.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> request;

        public WWW(string url)
        {
            string server = Environment.GetEnvironmentVariable("UNITY_WWW_SERVER");
            if (!string.IsNullOrEmpty(server)) url = server.TrimEnd('/') + new Uri(url).PathAndQuery;
            request = Task.Run(() => client.GetByteArrayAsync(url));
        }

        internal void Wait() { try { request.Wait(); } catch (AggregateException) { } }
        public bool isDone { get { return request.IsCompleted; } }
        public string error { get { return !isDone ? null : request.IsFaulted ? request.Exception.InnerException.Message : null; } }
        public string text { get { return error == null && isDone ? System.Text.Encoding.UTF8.GetString(request.Result) : ""; } }
        public Texture2D texture { get { return new Texture2D(0, 0); } }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Math.Max(0f, Math.Min(1f, value)); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize;
    }
}
