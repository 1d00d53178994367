using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// The LoadingScreen scene's script: loads the level that GameManager asked for.
/// </summary>
public class LoadingScreen : MonoBehaviour {
    void Start() {
        if (GameManager.LevelToLoadString != string.Empty) SceneManager.LoadScene(GameManager.LevelToLoadString);
        else SceneManager.LoadScene(GameManager.LevelToLoadInt);
    }
}
