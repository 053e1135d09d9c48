// Stand-in for Unity's serialization (UnityEngine), used by Instantiate and scene loading: which
// fields a scene or a prefab keeps, and their copies with references inside a cloned tree remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Serialisation
    {
        /// <summary>The kept fields: every field of an engine component, else public or [SerializeField] ones of a serializable type.</summary>
        internal static IEnumerable<FieldInfo> Champs(Type type, bool moteur)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (moteur || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serialisable(f.FieldType))
                        yield return f;
                }
        }

        static bool Serialisable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serialisable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialisable(t.GetGenericArguments()[0]);
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t);
        }

        internal static object Copie(object valeur, Dictionary<Object, Object> table)
        {
            switch (valeur)
            {
                case null: return null;
                case Object o: return table.TryGetValue(o, out Object n) ? n : o;
                case string _: return valeur;
                case Events.UnityEvent ev:
                    var nouveau = new Events.UnityEvent();
                    foreach (var p in ev.persistants) nouveau.persistants.Add(((Object)Copie(p.cible, table), p.methode, p.argument));
                    return nouveau;
                case Array a:
                    Array copie = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) copie.SetValue(Copie(a.GetValue(i), table), i);
                    return copie;
                case IList l when valeur.GetType().IsGenericType:
                    IList liste = (IList)Activator.CreateInstance(valeur.GetType());
                    foreach (object e in l) liste.Add(Copie(e, table));
                    return liste;
            }
            Type t = valeur.GetType();
            if (t.IsValueType || !t.IsDefined(typeof(SerializableAttribute), false)) return valeur;
            object objet = Activator.CreateInstance(t, true);
            // Every field of a nested serializable object is copied here, private and
            // [NonSerialized] ones too; Unity copies only the fields it serializes.
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(objet, Copie(f.GetValue(valeur), table));
            return objet;
        }
    }
}
