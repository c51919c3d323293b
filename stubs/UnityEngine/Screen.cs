// Stand-in for the Unity 4 engine (UnityEngine): cameras, screen, GUI elements, renderers, lights
// and terrain. Nothing is rendered; GUI calls are recorded for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Camera, Terrain and GUITexture turn screen, viewport and world points into one another using
    /// the fixed screen size, and each GUI method adds a line to Drawn.
    /// </summary>
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Copy()
        {
            Renderer copy = (Renderer)base.Copy();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class Light : Behaviour { }

    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain
        {
            get
            {
                foreach (GameObject go in Engine.Scene)
                {
                    Terrain terrain = go.GetComponent<Terrain>();
                    if (terrain != null && go.activeInHierarchy) return terrain;
                }
                return null;
            }
        }

        /// <summary>The terrain is flat: the top of its collider.</summary>
        public float SampleHeight(Vector3 worldPosition)
        {
            Collider box = GetComponent<Collider>();
            return box != null ? box.Max.y : transform.position.y;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 pixels in this stub, unlike Unity, where width and height give the
        /// current screen or window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
        public static bool showCursor { get; set; }
    }

    /// <summary>An orthographic camera: orthographicSize is half the height that it sees.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 20;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Scene)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return camera;
                }
                return null;
            }
        }

        Vector3 Right { get { return transform.rotation * Vector3.right; } }
        Vector3 Up { get { return transform.rotation * Vector3.up; } }
        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        /// <summary>
        /// Private in this stub, unlike Unity, where Camera.ScreenToWorldPoint is public.
        /// </summary>
        Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position
                + Right * ((position.x / Screen.width - 0.5f) * 2 * HalfWidth)
                + Up * ((position.y / Screen.height - 0.5f) * 2 * orthographicSize)
                + transform.forward * position.z;
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
        }

        /// <summary>(0, 0) bottom left to (1, 1) top right; z is the depth in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(
                Vector3.Dot(offset, Right) / (2 * HalfWidth) + 0.5f,
                Vector3.Dot(offset, Up) / (2 * orthographicSize) + 0.5f,
                Vector3.Dot(offset, transform.forward));
        }
    }

    /// <summary>Stands where its transform.position puts it on screen, (0, 0) bottom left to (1, 1) top right.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        /// <summary>Host: the rectangle in pixels around the element's screen point.</summary>
        public Rect pixelInset = new Rect(-32, -32, 64, 64);

        /// <summary>Host: where the element stands on screen, in pixels.</summary>
        public Rect ScreenRect
        {
            get
            {
                Vector3 p = transform.position;
                return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }

        public bool HitTest(Vector3 screenPosition)
        {
            return enabled && gameObject.activeInHierarchy && ScreenRect.Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public static class GUI
    {
        public static Color color = Color.white;

        /// <summary>Host: what OnGUI drew in the last frame.</summary>
        public static readonly List<string> Drawn = new List<string>();

        public static bool Button(Rect position, string text)
        {
            // Always false in this stub, so no button press is ever reported; Unity returns true
            // in the frame the button is clicked.
            Drawn.Add("button \"" + text + "\" at " + position);
            return false;
        }

        public static bool Button(Rect position, Texture image)
        {
            Drawn.Add("button " + (image != null ? image.name : "(no texture)") + " at " + position);
            return false;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Drawn.Add("texture " + (image != null ? image.name : "(no texture)") + " at " + position);
        }
    }
}
