// Stand-in for Unity's Transform and RectTransform (UnityEngine): a hierarchy with position and
// scale (rotations are kept but do not turn children). Every object carries a RectTransform here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentInterne;
        [NonSerialized] internal List<Transform> enfants = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentInterne; } set { SetParent(value, true); } }

        public Vector3 lossyScale
        {
            get { return parentInterne == null ? localScale : Vector3.Scale(parentInterne.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentInterne == null ? localPosition : parentInterne.TransformPoint(localPosition); }
            set { localPosition = parentInterne == null ? value : parentInterne.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentInterne == null ? localRotation : parentInterne.rotation * localRotation; }
            // The value is stored as is, even under a parent; Unity takes the parent's rotation
            // out first.
            set { localRotation = value; }
        }

        /// <summary>
        /// Rotation is left out here, unlike Unity's TransformPoint, which applies it.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, d = p - position;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 monde = position;
            bool avant = gameObject.activeInHierarchy;
            if (parentInterne != null) parentInterne.enfants.Remove(this);
            parentInterne = p;
            if (p != null) p.enfants.Add(this);
            if (worldPositionStays) position = monde;
            bool apres = gameObject.activeInHierarchy;
            if (avant != apres) Player.ChangeActivite(gameObject, apres);
        }

        public void SetAsLastSibling()
        {
            if (parentInterne == null) return;
            parentInterne.enfants.Remove(this);
            parentInterne.enfants.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set { Vector2 max = offsetMax; sizeDelta = max - value; anchoredPosition = value + Vector2.Scale(sizeDelta, pivot); }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set { Vector2 min = offsetMin; sizeDelta = value - min; anchoredPosition = min + Vector2.Scale(sizeDelta, pivot); }
        }

        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
    }
}
