// Stand-in for Unity's UI, Events and EventSystems (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems), not the real UI: components hold what the game writes (texts,
// colours, sprites, listeners); nothing is drawn, and the event system's raycasts find nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public static UIVertex simpleVert { get { return new UIVertex { color = new Color32(255, 255, 255, 255) }; } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> ecouteurs = new List<UnityAction>();
        internal readonly List<(Object cible, string methode, object argument)> persistants = new List<(Object, string, object)>();
        public void AddListener(UnityAction call) { ecouteurs.Add(call); }

        /// <summary>A listener kept in the scene or prefab (cloned with it), as set in Unity's inspector; private methods too.</summary>
        public void AddPersistentListener(Object target, string method, object argument = null) { persistants.Add((target, method, argument)); }

        public void Invoke()
        {
            foreach (var p in persistants.ToArray())
                if (p.cible) p.cible.GetType().GetMethod(p.methode, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(p.cible, p.argument == null ? null : new[] { p.argument });
            foreach (UnityAction a in ecouteurs.ToArray()) a();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        protected virtual void OnFillVBO(List<UIVertex> vbo) { }
    }

    public class Text : Graphic
    {
        public string text = "";
        public bool resizeTextForBestFit;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public bool preserveAspect;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class ScrollRect : MonoBehaviour
    {
        public bool horizontal = true;
        public bool vertical = true;
        public bool inertia = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static EventSystem seul;
        /// <summary>
        /// Creates an EventSystem object when none exists, unlike Unity, where current stays null
        /// until an EventSystem is enabled.
        /// </summary>
        public static EventSystem current { get { return seul ? seul : seul = new GameObject("EventSystem").AddComponent<EventSystem>(); } }
        /// <summary>
        /// Only clears the list and adds no hits, unlike Unity, whose raycasters fill it with what
        /// lies under the pointer.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult { }
}
