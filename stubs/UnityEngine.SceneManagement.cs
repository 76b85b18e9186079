// Stand-in for Unity's scene manager (not the real UnityEngine.SceneManagement): scenes are the host's builders, by name and build index, loaded by Engine.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		string scene_name;

		internal Scene(string name) { scene_name = name; }

		public string name { get { return scene_name; } }
	}

	public static class SceneManager
	{
		// the load happens at the end of the current frame
		public static void LoadScene(string sceneName) { Engine.queue_load(Engine.scene_index_of(sceneName), sceneName); }

		// progress rises to 0.9 over a few frames and stays there until allowSceneActivation; then the scene loads and isDone
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.load_async(Engine.scene_index_of(sceneName), sceneName); }

		public static Scene GetActiveScene() { return new Scene(Engine.scene_name); }
	}
}
