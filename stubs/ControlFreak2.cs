// Stand-in for the ControlFreak2 touch controls (not the plug-in itself): CF2Input answers with the
// keys and axes the host has set.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static float GetAxis(string name) { return axes.ContainsKey(name) ? axes[name] : 0f; }

        // host: holds or releases a key.
        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key); else keys.Remove(key);
        }

        // host: sets an axis, as a touch stick would.
        public static void SetAxis(string name, float value) { axes[name] = value; }
    }
}
