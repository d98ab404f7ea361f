// Stand-in for Unity's engine: scenes, loaded from the host's build list.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => PlayerLoop.activeScene;

        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => PlayerLoop.RequestLoad(sceneBuildIndex);
    }
}
