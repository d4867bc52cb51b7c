// Stand-in for Unity's engine (UnityEngine): Camera, a pinhole camera from its transform; nothing is drawn.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        // An orthographic camera (a 2D menu) sees orthographicSize units above and below its axis at every depth.
        public bool orthographic;
        public float orthographicSize = 5f;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.objects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
                }
                return null;
            }
        }

        // Half extents of the view at depth 1: looks along +z of the rotation, y up, vertical fieldOfView.
        float HalfHeight { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
        float HalfHeightAt(float depth) { return orthographic ? orthographicSize : HalfHeight * depth; }
        float Aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

        // Screen pixels from the bottom-left; z is the depth along the view axis.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeightAt(v.z), w = h * Aspect;
            return new Vector3((v.x / w + 1f) * 0.5f * Screen.width, (v.y / h + 1f) * 0.5f * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float h = HalfHeightAt(s.z), w = h * Aspect;
            Vector3 v = new Vector3((s.x / Screen.width * 2f - 1f) * w, (s.y / Screen.height * 2f - 1f) * h, s.z);
            return transform.position + transform.rotation * v;
        }

        // From the near plane, away from the camera through the screen point (along the view axis when orthographic).
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
            return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
        }
    }
}
