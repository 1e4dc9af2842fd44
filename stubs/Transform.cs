// Stand-in for Unity's Transform and RectTransform, in 2D: rotation about z, with parent and children.
using System;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => gameObject.parent?.transform;
            set => SetParent(value);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Vector3 eulerAngles
        {
            get => new Vector3(localEulerAngles.x, localEulerAngles.y, angle);
            set => localEulerAngles = new Vector3(value.x, value.y, value.z - parentAngle);
        }

        public Vector3 lossyScale => parent == null ? localScale : Scale(parent.lossyScale, localScale);

        /// <summary>The local y axis in world space; setting it turns the object about z.</summary>
        public Vector3 up
        {
            get => Rotate(new Vector3(0, 1, 0), angle);
            set => eulerAngles = new Vector3(localEulerAngles.x, localEulerAngles.y, (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI));
        }

        float angle => localEulerAngles.z + parentAngle;

        float parentAngle => parent == null ? 0 : parent.angle;

        /// <summary>Keeps the world position, rotation and scale.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            float worldAngle = angle;
            gameObject.Link(newParent?.gameObject);
            Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
            localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            localEulerAngles.z = worldAngle - parentAngle;
            position = worldPosition;
        }

        public int childCount => gameObject.children.Count;

        public Transform GetChild(int index)
        {
            // An index outside the children throws ArgumentOutOfRangeException from the list in
            // this stub, where Unity throws a UnityException.
            return gameObject.children[index].transform;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPosition + Rotate(Scale(localScale, point), localEulerAngles.z);
            return parent == null ? inParent : parent.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parent == null ? point : parent.InverseTransformPoint(point);
            Vector3 turned = Rotate(inParent - localPosition, -localEulerAngles.z);
            return new Vector3(turned.x / localScale.x, turned.y / localScale.y, turned.z / localScale.z);
        }

        static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            double radians = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }

    /// <summary>
    /// These are plain fields in this stub, so setting anchors, anchoredPosition or sizeDelta moves
    /// and sizes nothing, unlike Unity, where they place the object within its parent.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
        public Vector2 anchorMax;
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }
}
