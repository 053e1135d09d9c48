// Stand-in for the Unity player loop (UnityEngine), not the real engine: it loads scenes from the
// builders the host registers, runs frames on a fixed unscaled step (Start, Update, coroutines,
// end-of-frame destruction and scene loading) and fills the empty serialized fields of a scene's
// scripts the way a scene file would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// Each frame advances time by this fixed step times Time.timeScale, whatever the real
        /// elapsed time, unlike Unity, where deltaTime is measured.
        /// </summary>
        public static float pas = 1f / 30f;
        public static int frame { get; private set; }
        public static int sceneCourante { get; private set; } = -1;
        public static bool quitte;
        internal static readonly List<Object> aDetruire = new List<Object>();
        static readonly List<MonoBehaviour> comportements = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int? sceneDemandee;
        static List<Component> enChargement;

        public static void EnregistreScene(int numero, Action constructeur) { scenes[numero] = constructeur; }

        /// <summary>Marks an object tree as a prefab: out of the scene, only a source for Instantiate.</summary>
        public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

        public static void DemandeScene(int numero) { sceneDemandee = numero; }

        /// <summary>The scene's root objects (those kept across loads too), in creation order.</summary>
        public static GameObject[] Racines()
        {
            return GameObject.tous.Where(g => g.transform.parent == null && !g.prefab && !g.detruit).ToArray();
        }

        public static void ChargeScene(int numero)
        {
            foreach (GameObject go in GameObject.tous.ToList())
                if (go.transform.parent == null && !go.garde && !go.detruit) Detruit(go);
            coroutines.RemoveAll(c => c.proprietaire.detruit);
            enChargement = new List<Component>();
            sceneCourante = numero;
            // A number that no builder was registered for throws KeyNotFoundException here, unlike
            // Unity, which logs an error and loads nothing.
            scenes[numero]();
            List<Component> charges = enChargement;
            Cablage(charges);
            enChargement = null;
            foreach (Component c in charges)
                if (!c.detruit && c.gameObject.activeInHierarchy) Eveille(c);
        }

        /// <summary>Runs one frame: Start, Update, coroutines, then destruction and scene loading.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = pas * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.DebutFrame();
            foreach (MonoBehaviour b in comportements.ToList())
                if (Vivant(b) && !b.demarre)
                {
                    b.demarre = true;
                    if (Appelle(b, "Start") is IEnumerator e) b.StartCoroutine(e);
                }
            foreach (MonoBehaviour b in comportements.ToList())
                if (Vivant(b) && b.demarre) Appelle(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.fini && c.derniereFrame < frame && Vivant(c.proprietaire) && c.Prete()) Avance(c);
            coroutines.RemoveAll(c => c.fini);
            FinDeFrame();
        }

        static void FinDeFrame()
        {
            while (aDetruire.Count > 0)
            {
                List<Object> liste = aDetruire.ToList();
                aDetruire.Clear();
                foreach (Object o in liste) Detruit(o);
            }
            if (sceneDemandee.HasValue)
            {
                int n = sceneDemandee.Value;
                sceneDemandee = null;
                ChargeScene(n);
            }
        }

        static bool Vivant(MonoBehaviour b) { return !b.detruit && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Demarre(Component c)
        {
            if (enChargement != null) enChargement.Add(c);
            else if (c.gameObject.activeInHierarchy) Eveille(c);
        }

        internal static void Demarre(GameObject go)
        {
            var liste = new List<Component>();
            GameObject.Parcours(go, g => liste.AddRange(g.composants));
            foreach (Component c in liste) Demarre(c);
        }

        static void Eveille(Component c)
        {
            if (!(c is MonoBehaviour b) || b.detruit) return;
            if (!b.eveille)
            {
                b.eveille = true;
                comportements.Add(b);
                Appelle(b, "Awake");
            }
            if (b.enabled && !b.detruit && b.gameObject.activeInHierarchy) Appelle(b, "OnEnable");
        }

        internal static void ChangeActivite(GameObject go, bool actif)
        {
            if (enChargement != null || go.prefab) return;
            var liste = new List<Component>();
            Actifs(go, liste);
            foreach (Component c in liste)
            {
                if (actif) Eveille(c);
                else if (c is MonoBehaviour b && b.eveille)
                {
                    coroutines.RemoveAll(co => co.proprietaire == b);
                    if (b.enabled) Appelle(b, "OnDisable");
                }
            }
        }

        static void Actifs(GameObject go, List<Component> liste)
        {
            liste.AddRange(go.composants);
            foreach (Transform t in go.transform.enfants.ToList())
                if (t.gameObject.activeSelf) Actifs(t.gameObject, liste);
        }

        static void Detruit(Object o)
        {
            if (o.detruit) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) ChangeActivite(go, false);
                foreach (Transform t in go.transform.enfants.ToList()) Detruit(t.gameObject);
                foreach (Component c in go.composants.ToList()) Fin(c);
                go.transform.parentInterne?.enfants.Remove(go.transform);
                go.detruit = true;
                GameObject.tous.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && b.eveille && b.enabled && c.gameObject.activeInHierarchy) Appelle(b, "OnDisable");
                Fin(c);
                c.gameObject.composants.Remove(c);
            }
        }

        static void Fin(Component c)
        {
            if (c is MonoBehaviour b)
            {
                coroutines.RemoveAll(co => co.proprietaire == b);
                if (b.eveille) Appelle(b, "OnDestroy");
                comportements.Remove(b);
            }
            c.detruit = true;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methodes = new Dictionary<(Type, string), MethodInfo>();

        static object Appelle(MonoBehaviour b, string nom)
        {
            var cle = (b.GetType(), nom);
            if (!methodes.TryGetValue(cle, out MethodInfo m))
            {
                for (Type t = b.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(nom, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methodes[cle] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(b, null); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
        }

        internal static Coroutine Lance(MonoBehaviour proprietaire, IEnumerator routine)
        {
            var c = new Coroutine { proprietaire = proprietaire, routine = routine };
            coroutines.Add(c);
            Avance(c);
            return c;
        }

        static void Avance(Coroutine c)
        {
            c.derniereFrame = frame;
            bool suite;
            try { suite = c.routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); suite = false; }
            if (!suite) { c.fini = true; return; }
            c.attente = c.routine.Current;
            if (c.attente is WaitForSeconds w) c.reprise = Time.time + w.secondes;
            else if (c.attente is IEnumerator e) c.attente = Lance(c.proprietaire, e);
        }

        internal static void Arrete(MonoBehaviour proprietaire, Func<Coroutine, bool> choix)
        {
            foreach (Coroutine c in coroutines.Where(c => c.proprietaire == proprietaire && choix(c))) c.fini = true;
        }

        /// <summary>Fills the empty serialized fields of freshly built scripts as a scene file would: a script
        /// already in the scene (or in the prefab), else for engine types a new child named after the field.</summary>
        static void Cablage(List<Component> charges)
        {
            var file = new Queue<Component>(charges);
            while (file.Count > 0)
            {
                Component c = file.Dequeue();
                if (c.GetType().Namespace != null && c.GetType().Namespace.StartsWith("UnityEngine")) continue;
                bool dansPrefab = Racine(c.gameObject).prefab;
                foreach (FieldInfo champ in Serialisation.Champs(c.GetType(), false))
                {
                    Type t = champ.FieldType;
                    object valeur = champ.GetValue(c);
                    if (valeur is Object o && o) continue;
                    if (valeur != null && !(valeur is Object)) continue;
                    if (t == typeof(string)) champ.SetValue(c, "");
                    else if (t.IsArray) champ.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) champ.SetValue(c, Activator.CreateInstance(t));
                    else if (typeof(GameObject).IsAssignableFrom(t) || typeof(Component).IsAssignableFrom(t))
                    {
                        Component trouve = null;
                        bool jeu = typeof(MonoBehaviour).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"));
                        if (jeu)
                            trouve = dansPrefab ? Racine(c.gameObject).GetComponentsInChildren<Component>().FirstOrDefault(t.IsInstanceOfType)
                                : GameObject.tous.Where(g => !Racine(g).prefab && !g.detruit).SelectMany(g => g.composants).FirstOrDefault(t.IsInstanceOfType);
                        if (trouve == null && jeu) continue;
                        if (trouve == null)
                        {
                            var enfant = new GameObject(champ.Name);
                            enfant.transform.SetParent(c.transform, false);
                            trouve = t == typeof(GameObject) || typeof(Transform).IsAssignableFrom(t) ? enfant.transform : enfant.AddComponent(t);
                            foreach (Component n in enfant.composants) { charges.Add(n); file.Enqueue(n); }
                        }
                        champ.SetValue(c, t == typeof(GameObject) ? trouve.gameObject : (object)trouve);
                    }
                }
            }
        }

        static GameObject Racine(GameObject go)
        {
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            return go;
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour proprietaire;
        internal IEnumerator routine;
        internal object attente;
        internal float reprise;
        internal bool fini;
        internal int derniereFrame;

        internal bool Prete()
        {
            if (attente is WaitForSeconds) return Time.time >= reprise;
            if (attente is Coroutine c) return c.fini;
            return true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float secondes;
        public WaitForSeconds(float seconds) { secondes = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool eveille, demarre;

        public Coroutine StartCoroutine(IEnumerator routine) { return Player.Lance(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Player.Arrete(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Player.Arrete(this, c => c == routine); }
        public void StopAllCoroutines() { Player.Arrete(this, c => true); }
    }
}
