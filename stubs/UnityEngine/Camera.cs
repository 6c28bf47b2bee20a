// Stand-in for Unity's Camera: keeps its settings; nothing is rendered. Screen/world conversions are plain orthographic maths.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public bool orthographic { get; set; }

        /// <summary>The perspective view's vertical angle, in degrees.</summary>
        public float fieldOfView { get; set; } = 60f;

        /// <summary>The part of the screen drawn to, in viewport units: all of it by default.</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public int cullingMask { get; set; } = -1;

        /// <summary>Null for a camera that draws to the screen.</summary>
        public RenderTexture targetTexture { get; set; }

        /// <summary>The first enabled camera on an active object tagged "MainCamera" (or named "Main Camera").</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                    if (c.gameObject.tag == "MainCamera" || c.gameObject.name == "Main Camera") return c;
                return null;
            }
        }

        /// <summary>The enabled cameras on active objects, in creation order.</summary>
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (GameObject go in Engine.SceneObjects())
                {
                    if (!go.activeInHierarchy) continue;
                    foreach (Component c in go._components)
                    {
                        Camera cam = c as Camera;
                        if ((object)cam != null && !cam._destroyed && cam.enabled) list.Add(cam);
                    }
                }
                return list.ToArray();
            }
        }

        /// <summary>World units per screen pixel: the orthographic view spans 2 * orthographicSize vertically.</summary>
        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        /// <summary>Screen pixels (origin bottom left) to world, about the camera's position; z is kept.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float u = UnitsPerPixel;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * u, p.y + (position.y - Screen.height / 2f) * u, position.z);
        }

        /// <summary>A ray from the screen point at the camera's depth, straight ahead along z.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, transform.position.z));
            return new Ray(origin, Vector3.forward);
        }
    }
}
