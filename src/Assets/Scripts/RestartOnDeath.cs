using UnityEngine;
using UnityEngine.SceneManagement;  // Need this to change levels

/// <summary>
/// Reloads the level when this object is destroyed
/// </summary>
public class RestartOnDeath : MonoBehaviour {

    public string LevelToLoad = "Level1";

    /// <summary>
    /// It is called when the object is destroyed, and loads the new level
    /// </summary>
    void OnDestroy()
    {
        if (!gameObject.scene.isLoaded) { //Destroyed by a load of another level, or by quitting: no restart
            return;
        }
        // Loads by name, so LevelToLoad must match a scene in the build.
        SceneManager.LoadScene(LevelToLoad);
    }
}
