using UnityEngine.SceneManagement;

/// <summary>
/// Scene helpers shared by the scripts: the active scene's name, and loading a scene by name.
/// </summary>
public static class Loader
{
    public static string SceneName()
    {
        return SceneManager.GetActiveScene().name;
    }

    public static void Load(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
