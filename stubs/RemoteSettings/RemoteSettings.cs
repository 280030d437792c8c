// Remote settings service stand-in: offline, so nothing arrives unless the host delivers a value.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        static readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        public delegate void UpdatedEventHandler();

        public static event UpdatedEventHandler Updated;

        public static bool GetBool(string key) => values.TryGetValue(key, out var value) && value;

        /// <summary>Host-only: what the service would deliver, raising Updated.</summary>
        public static void Deliver(string key, bool value)
        {
            values[key] = value;
            Updated?.Invoke();
        }

        internal static void Reset()
        {
            values.Clear();
            Updated = null;
        }
    }
}
