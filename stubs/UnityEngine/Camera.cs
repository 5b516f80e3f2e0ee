// Stand-in for the Unity engine: Camera (main = the enabled camera tagged MainCamera; a simple projection:
// the screen centre looks along the camera's forward axis; orthographic: 2*orthographicSize world units per
// screen height; perspective: fieldOfView degrees vertically).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.objects)
                    if (go.tag == "MainCamera" && !go.destroyed && !go.IsAsset && go.activeInHierarchy)
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float HalfTan { get { return (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

        public float aspect { get { return Screen.width / (float)Screen.height; } }

        /// <summary>Camera-space offset (x right, y up) of a screen point at distance z in front.</summary>
        Vector3 ToLocal(Vector3 screen)
        {
            float dx = screen.x - Screen.width / 2f, dy = screen.y - Screen.height / 2f;
            float unitsPerPixel = orthographic
                ? 2f * orthographicSize / Screen.height
                : 2f * screen.z * HalfTan / Screen.height;
            return new Vector3(dx * unitsPerPixel, dy * unitsPerPixel, screen.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * ToLocal(position); }

        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic)
                return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), transform.forward);
            Vector3 far = ToLocal(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, transform.rotation * far);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float pixelsPerUnit = orthographic
                ? Screen.height / (2f * orthographicSize)
                : Screen.height / (2f * local.z * HalfTan);
            return new Vector3(Screen.width / 2f + local.x * pixelsPerUnit, Screen.height / 2f + local.y * pixelsPerUnit, local.z);
        }
    }
}
