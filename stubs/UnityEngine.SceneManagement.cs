// Stand-in for Unity's scene loading.
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager {
    /// <summary>
    /// Destroys everything during this call. Unity finishes a scene load in a later frame.
    /// </summary>
    public static void LoadScene(string sceneName) {
        GameObject.Scene.ToList().ForEach(Object.Destroy);
        Debug.Log("scene " + sceneName + " loaded");
    }
}
