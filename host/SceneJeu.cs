// Scene 2, the game: built in code in place of Unity's scene file.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Jeu()
    {
    }
}
