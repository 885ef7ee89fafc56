// A stand-in for the Unity engine's events (UnityEngine.Events), written from what the game's
// scripts call. Not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Listeners added at run time are not serialized, so a clone starts with none.</summary>
    [Serializable]
    public class UnityEvent
    {
        private readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);

        public void RemoveListener(Action call) => listeners.Remove(call);

        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke()
        {
            foreach (var call in listeners.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        private readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}
