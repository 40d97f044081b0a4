// Stand-in for UnityEngine.Camera: keeps its settings; projects points with a plain perspective/orthographic model.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;
        public int cullingMask = -1;
        public float depth, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f;
        /// <summary>
        /// Read-only here; Unity's aspect can also be set, overriding the ratio taken from the
        /// screen.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public bool orthographic;
        public RenderTexture targetTexture;

        // Screen point (pixels, z = distance in front) to the camera's local space, and back.
        Vector3 ToLocal(Vector3 p)
        {
            float h = orthographic ? orthographicSize : p.z * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3((p.x / Screen.width * 2f - 1f) * h * aspect, (p.y / Screen.height * 2f - 1f) * h, p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + transform.rotation * ToLocal(p); }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = orthographic ? orthographicSize : l.z * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (h == 0f) return new Vector3(Screen.width / 2f, Screen.height / 2f, l.z);
            return new Vector3((l.x / (h * aspect) + 1f) * 0.5f * Screen.width, (l.y / h + 1f) * 0.5f * Screen.height, l.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            return new Ray(orthographic ? near : transform.position, orthographic ? transform.forward : near - transform.position);
        }

        /// <summary>
        /// A disabled Camera still counts here; Unity's main returns only an enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }
    }
}
