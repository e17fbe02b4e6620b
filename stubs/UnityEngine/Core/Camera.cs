// Part of a plain stand-in for the Unity engine: Camera with a simple perspective projection, and Canvas.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.components)
                {
                    if (c is Camera cam && cam.isActiveAndEnabled && !cam.destroyed && cam.CompareTag("MainCamera"))
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        float HalfHeight
        {
            get { return (float)Math.Tan(fieldOfView * Math.PI / 360); }
        }

        /// <summary>
        /// Models a perspective projection only, unlike Unity's Camera, which also has an
        /// orthographic mode; screen x and y map linearly onto the view plane at depth z.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight * position.z;
            Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * h * aspect, (position.y / Screen.height * 2 - 1) * h, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight * local.z;
            return new Vector3((local.x / (h * aspect) + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}
