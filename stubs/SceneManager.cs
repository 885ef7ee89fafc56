// A stand-in for Unity's scene loading (UnityEngine.SceneManagement) and for the host's part
// that Unity itself plays: scenes built by name, the player loop, clicks and pointer hovers.
// Not Unity's own code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>
        /// Destroys the current scene's objects, builds the named scene with the builder the host
        /// registered for it (none: an empty scene), makes it active and raises sceneLoaded.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var root in GameObject.all.Where(x => x.transform.parent == null).ToList())
            {
                root.destroyed = true;
                root.Refresh();
            }

            GameObject.all.Clear();
            activeScene = new Scene { name = sceneName };
            if (Host.scenes.TryGetValue(sceneName, out var build))
            {
                build();
            }

            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine
{
    /// <summary>The host's part: what the engine and its input system do around the scripts.</summary>
    public static class Host
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void RegisterScene(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>One player-loop step: Start for each enabled, active behaviour not yet started.</summary>
        public static void Step()
        {
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(x => x.enabled && !x.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
        }

        /// <summary>
        /// Clicks the object's Button or Toggle if the object is active and the control
        /// interactable; a toggle in a group that is already on stays on. Returns whether it reached.
        /// </summary>
        public static bool Click(GameObject target)
        {
            var selectable = target.GetComponent<Selectable>();
            if (!target.activeInHierarchy || selectable == null || !selectable.interactable)
            {
                return false;
            }

            if (selectable is Button button)
            {
                button.onClick.Invoke();
            }
            else if (selectable is Toggle toggle && !(toggle.isOn && toggle.group != null))
            {
                toggle.isOn = !toggle.isOn;
            }

            return true;
        }

        public static void Enter(GameObject target) => Point<IPointerEnterHandler>(target, x => x.OnPointerEnter(new PointerEventData()));

        public static void Exit(GameObject target) => Point<IPointerExitHandler>(target, x => x.OnPointerExit(new PointerEventData()));

        /// <summary>The pointer reaches the handlers of the object pointed at, if it is active.</summary>
        private static void Point<T>(GameObject target, Action<T> send)
        {
            if (target.activeInHierarchy)
            {
                foreach (var handler in target.GetComponents<T>())
                {
                    send(handler);
                }
            }
        }
    }
}
