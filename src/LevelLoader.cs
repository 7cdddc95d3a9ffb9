/*
 * Loads the scene named by levelName, replacing the current scene.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {
    public void LoadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }

}
