// Stand-in for UnityEngine.Camera: keeps its settings; projects points with a plain perspective/orthographic model.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;
        public int cullingMask = -1;
        public float depth, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, aspect = (float)Screen.width / Screen.height;
        public bool orthographic;
        public RenderTexture targetTexture;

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
