using UnityEngine;

public class TypesTechnosExisting : MonoBehaviour
{
    static TypesTechnosExisting _instance;
    public TypesFossilesScript typesFossilesScript;
    public TypesGreensScript typesGreensScript;

    /// <summary>
    /// Lazy lookup for callers that run before Awake. It throws if no TypesTechnosExisting exists
    /// in the scene.
    /// </summary>
    public static TypesTechnosExisting instance
    {
        get
        {
            if ( _instance == null )
            {
                _instance = FindObjectOfType<TypesTechnosExisting>();
                DontDestroyOnLoad ( _instance.gameObject );
            }
            return _instance;
        }
    }


    /// <summary>
    /// The first instance builds both registries, even when the instance property already found
    /// it. Any later duplicate, for example from a scene reload, destroys itself, so the static
    /// dictionaries are not rebuilt.
    /// </summary>
    void Awake()
    {
        if ( _instance == null || _instance == this )
        {
            _instance = this;

            typesFossilesScript = new TypesFossilesScript();

            typesGreensScript = new TypesGreensScript();
        }
        else
        {
            if ( this != _instance )
                Destroy ( this.gameObject );
        }
    }
}
