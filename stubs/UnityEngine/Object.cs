// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and behaviours,
// with Unity's life cycle (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), destroyed objects
// that compare equal to null, Instantiate cloning serialized fields and DontDestroyOnLoad.
// Not the real engine: nothing is rendered; the Player class runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool detruit;
        internal bool aDetruire;
        public virtual string name { get; set; } = "";

        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        static bool EstNul(Object o) { return ReferenceEquals(o, null) || o.detruit; }
        public static bool operator ==(Object a, Object b)
        {
            if (EstNul(a) || EstNul(b)) return EstNul(a) && EstNul(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !EstNul(o); }

        public static void Destroy(Object obj)
        {
            if (EstNul(obj)) return;
            obj.aDetruire = true;
            Player.aDetruire.Add(obj);
        }

        /// <summary>
        /// A child object is silently left to the next scene load, where Unity warns that only root
        /// objects are kept.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null && go.transform.parent == null) go.garde = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.tous.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.composants)
                        if (type.IsInstanceOfType(c) && !c.detruit) return c;
            return null;
        }

        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var table = new Dictionary<Object, Object>();
            GameObject copie = CopieArbre(source, null, table);
            copie.name = source.name + "(Clone)";
            if (position.HasValue) copie.transform.position = position.Value;
            if (rotation.HasValue) copie.transform.rotation = rotation.Value;
            foreach (var paire in table)
                if (paire.Key is Component c) CopieChamps(c, (Component)paire.Value, table);
            Player.Demarre(copie);
            return original is GameObject ? copie : table[original];
        }

        static GameObject CopieArbre(GameObject source, Transform parent, Dictionary<Object, Object> table)
        {
            GameObject copie = new GameObject(source.name, false);
            copie.activeSelf = source.activeSelf;
            table[source] = copie;
            table[source.transform] = copie.transform;
            if (parent != null) copie.transform.SetParent(parent, false);
            foreach (Component c in source.composants)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = copie;
                copie.composants.Add(n);
                table[c] = n;
            }
            foreach (Transform enfant in source.transform.enfants)
                CopieArbre(enfant.gameObject, copie.transform, table);
            return copie;
        }

        static void CopieChamps(Component source, Component cible, Dictionary<Object, Object> table)
        {
            bool moteur = source.GetType().Namespace?.StartsWith("UnityEngine") == true;
            foreach (var champ in Serialisation.Champs(source.GetType(), moteur))
                champ.SetValue(cible, Serialisation.Copie(champ.GetValue(source), table));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> tous = new List<GameObject>();
        internal readonly List<Component> composants = new List<Component>();
        internal bool garde;
        internal bool prefab;
        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool demarrer)
        {
            this.name = name;
            // Every object gets a RectTransform here, unlike Unity, where only UI objects get one
            // and others get a plain Transform.
            transform = new RectTransform { gameObject = this };
            composants.Add(transform);
            tous.Add(this);
            if (demarrer) Player.Demarre(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return !detruit && !prefab && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool avant = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != avant) Player.ChangeActivite(this, !avant);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            composants.Add(c);
            Player.Demarre(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in composants)
                if (type.IsInstanceOfType(c) && !c.detruit) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var liste = new List<T>();
            Parcours(this, go =>
            {
                foreach (Component c in go.composants)
                    if (c is T t && !c.detruit) liste.Add(t);
            });
            return liste.ToArray();
        }

        internal static void Parcours(GameObject go, Action<GameObject> action)
        {
            action(go);
            foreach (Transform enfant in go.transform.enfants.ToList()) Parcours(enfant.gameObject, action);
        }

        /// <summary>
        /// Only whole names match here, unlike Unity, which also follows a path separated by
        /// slashes down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in tous.ToList())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
