// A stand-in for Unity: loads scenes from the list the host registers.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static System.Action[] scenesInBuild;

    public static void LoadScene(int sceneBuildIndex)
    {
        Engine.objects.Clear();
        scenesInBuild[sceneBuildIndex]();
    }
}
