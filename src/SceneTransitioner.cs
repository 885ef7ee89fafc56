/*
 * Loads a scene by the name of its SceneID and passes one SceneData object to the loaded scene's
 * receivers; the data waits in a field between the load call and the sceneLoaded event.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace BeastBreaker
{
    public class SceneTransitioner
    {
        public static SceneTransitioner I { get; } = new SceneTransitioner();

        public enum SceneID
        {
            HomeBase,
            Expedition,
        }

        private SceneData sceneData;

        public void TransitionToScene(SceneID sceneID, SceneData data)
        {
            sceneData = data;
            SceneManager.sceneLoaded += OnSceneLoaded;
            // The enum name is used as the scene name, so it must match the names Scenes
            // registers, HomeBase and Expedition.
            SceneManager.LoadScene(sceneID.ToString());
        }

        /// <summary>
        /// Only loads started here hand their data on, to every receiver in the loaded scene.
        /// </summary>
        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
            // Only receivers active in the hierarchy are found, and each one is handed the same
            // data instance.
            foreach (var receiver in Object.FindObjectsOfType<MonoBehaviour>().OfType<ISceneDataReceiver>())
            {
                receiver.OnReceivedData(sceneData);
            }
        }
    }
}
