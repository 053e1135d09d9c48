// The host's commands: what a player does on the device (button actions, presses, taps, waiting)
// and what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns one text command into an action on the running game and a reply; every action that changes
/// the game ends by playing frames, so the reply sees its effect.
/// </summary>
public class Hote
{
    /// <summary>
    /// Appelle looks up type names only in the assembly that holds WelcomeScreenScript.
    /// </summary>
    static readonly Assembly jeu = typeof(WelcomeScreenScript).Assembly;

    public void Demarre()
    {
        // The scene builders must be registered before ChargeScene(0) can build the welcome
        // screen; the frame after it lets that scene start before the first command.
        Scenes.Enregistre();
        Player.ChargeScene(0);
        Player.Frame();
    }

    public string Execute(string ligne)
    {
        // Runs of spaces count as one, so "tap  10   20" works; a missing word makes mots[i]
        // throw, and the catch below turns that into the usage reply.
        string[] mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (mots[0])
            {
                case "call": return Appelle(mots[1], mots.Skip(2).ToArray());
                case "press": return Presse(string.Join(" ", mots.Skip(1)));
                case "tap": return Tape(Nombre(mots[1]), Nombre(mots[2]));
                case "drag": return Glisse(Nombre(mots[1]), Nombre(mots[2]), Nombre(mots[3]), Nombre(mots[4]));
                case "pinch": return Pince(Nombre(mots[1]), Nombre(mots[2]), Nombre(mots[3]));
                case "wait": return Attend(Nombre(mots[1]));
                case "show": return Montre();
                case "quit": Player.quitte = true; return "bye";
            }
            return "unknown command: " + mots[0];
        }
        catch (Exception ex) when (ex is IndexOutOfRangeException || ex is FormatException)
        {
            // Reached on a missing word or on a number that cannot be parsed; any other exception
            // is not caught here.
            return "usage: call Type.method [args] | press Name | tap x y | drag x1 y1 x2 y2 | pinch x y factor | wait seconds | show | quit";
        }
    }

    static float Nombre(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    string Appelle(string cible, string[] arguments)
    {
        // Splits at the last dot: "GameItselfScript.optionButtonClicked" gives the type
        // GameItselfScript and the method optionButtonClicked.
        int point = cible.LastIndexOf('.');
        Type type = jeu.GetType(cible.Substring(0, point));
        if (type == null) return "no such type: " + cible.Substring(0, point);
        // The first public method with that name whose parameters cover the given words and whose
        // other parameters are all optional: with one word, m(int a, int b = 2) matches and m(int
        // a, int b) does not.
        MethodInfo methode = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == cible.Substring(point + 1) && m.GetParameters().Length >= arguments.Length
                && m.GetParameters().Skip(arguments.Length).All(p => p.IsOptional));
        if (methode == null) return "no such action: " + cible;
        // Instance methods run on the component FindObjectOfType returns, which must be on an
        // active object; one on a hidden page counts as not on screen.
        UnityEngine.Object composant = methode.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type);
        if (!methode.IsStatic && composant == null) return "not on screen: " + type.Name;
        // Each word is converted to its parameter's type ("2" becomes the int 2); parameters past
        // the given words take their declared defaults.
        object[] valeurs = methode.GetParameters().Select((p, i) => i < arguments.Length
            ? Convert.ChangeType(arguments[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        object resultat;
        // An exception inside the game method is logged and becomes the reply, and the frame still
        // runs.
        try { resultat = methode.Invoke(composant, valeurs); }
        catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); resultat = "error: " + ex.InnerException.Message; }
        Frame();
        return "called " + cible + (resultat != null ? " -> " + resultat : "");
    }

    string Presse(string nom)
    {
        // GameObject.Find sees active objects only, so a button on a hidden page is reported as
        // absent.
        GameObject go = GameObject.Find(nom);
        Button bouton = go == null ? null : go.GetComponent<Button>();
        if (bouton == null || !bouton.enabled) return "no button on screen: " + nom;
        if (!bouton.interactable) return "not interactable: " + nom;
        // onClick fires directly, with no pointer event or raycast, so a button covered by a panel
        // still reacts.
        bouton.onClick.Invoke();
        Frame();
        return "pressed " + nom;
    }

    string Tape(float x, float y)
    {
        // A tap is two frames: a Began touch, then a frame with no touch; Joue plays both.
        Input.AjouteFrame(new Touch { phase = TouchPhase.Began, tapCount = 1, position = new Vector2(x, y) });
        Input.AjouteFrame();
        Joue();
        return "tapped " + x + " " + y;
    }

    /// <summary>One finger from (x1, y1) to (x2, y2) over ten frames, then lifted.</summary>
    string Glisse(float x1, float y1, float x2, float y2)
    {
        // pas is one tenth of the path: from (0,0) to (100,50) it is (10,5), and the finger
        // reaches (100,50) at i = 10.
        Vector2 debut = new Vector2(x1, y1), pas = (new Vector2(x2, y2) - debut) / 10f;
        Input.AjouteFrame(new Touch { phase = TouchPhase.Began, tapCount = 1, position = debut });
        for (int i = 1; i <= 10; i++)
            Input.AjouteFrame(new Touch { phase = TouchPhase.Moved, position = debut + pas * i, deltaPosition = pas });
        Input.AjouteFrame();
        Joue();
        return "dragged " + x1 + " " + y1 + " to " + x2 + " " + y2 + Camera();
    }

    /// <summary>Two fingers around (x, y) whose spread is multiplied by the factor over ten frames.</summary>
    string Pince(float x, float y, float facteur)
    {
        // At a height of 800 and a factor of 2, ecart is 100 and pas is 10, so the spread goes
        // from 200 to 400; a factor below 1 gives a negative pas and brings the fingers together.
        float ecart = Screen.height / 8f, pas = ecart * (facteur - 1f) / 10f;
        for (int i = 1; i <= 10; i++)
        {
            float e = ecart + pas * i;
            Input.AjouteFrame(
                new Touch { phase = TouchPhase.Moved, position = new Vector2(x - e, y), deltaPosition = new Vector2(-pas, 0) },
                new Touch { phase = TouchPhase.Moved, position = new Vector2(x + e, y), deltaPosition = new Vector2(pas, 0) });
        }
        Input.AjouteFrame();
        Joue();
        return "pinched " + x + " " + y + " by " + facteur + Camera();
    }

    static void Joue()
    {
        while (Input.EnAttente) Player.Frame();
        // After the queued touches are used up, one more frame, or two on a scene change, lets the
        // last one's effect show.
        Frame();
    }

    /// <summary>One frame; when it loaded another scene, one more so that the new scene has started.</summary>
    static void Frame()
    {
        int scene = Player.sceneCourante;
        Player.Frame();
        if (Player.sceneCourante != scene) Player.Frame();
    }

    string Attend(float secondes)
    {
        // Rounded to whole frames of Player.pas seconds: with pas 0.02, wait 1 plays 50 frames,
        // and wait 0.01 gives 0.5, which Math.Round takes to 0.
        int frames = (int)Math.Round(secondes / Player.pas);
        for (int i = 0; i < frames && !Player.quitte; i++) Player.Frame();
        return "waited " + secondes.ToString(CultureInfo.InvariantCulture) + "s";
    }

    static string Camera()
    {
        Camera c = UnityEngine.Camera.main;
        if (c == null) return "";
        Vector3 p = c.transform.position;
        return string.Format(CultureInfo.InvariantCulture, "\ncamera: size {0:0.00} at ({1:0.00}, {2:0.00})", c.orthographicSize, p.x, p.y);
    }

    string Montre()
    {
        var sortie = new StringBuilder("scene " + Player.sceneCourante);
        // Only enabled Texts on active objects, not fully transparent and not empty, are listed,
        // one per line as object name: text.
        foreach (Text t in Player.Racines().SelectMany(r => r.GetComponentsInChildren<Text>()))
            if (t.enabled && t.gameObject.activeInHierarchy && t.color.a > 0 && !string.IsNullOrEmpty(t.text))
                sortie.Append("\n" + t.gameObject.name + ": " + t.text);
        return sortie + Camera();
    }
}
