// Stand-in for Unity's UnityEngine.SceneManagement: only the namespace is used (scenes load through
// Application.LoadLevel and the Player).
namespace UnityEngine.SceneManagement
{
    static class SceneManager { }
}
