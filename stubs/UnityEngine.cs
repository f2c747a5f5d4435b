// Stand-in for the Unity engine (UnityEngine), which no registry serves: only what the ads scripts use,
// and the engine's part of starting a script, whose Awake runs once its GameObject is active.
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // There are no scenes here, so nothing is ever unloaded
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class MonoBehaviour : Object
    {
        private bool _isAwake;
        public GameObject gameObject { get; internal set; }

        internal void Wake()
        {
            if (_isAwake)
            {
                return;
            }
            _isAwake = true;
            GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class GameObject : Object
    {
        private readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            _components.Add(component);
            if (activeSelf)
            {
                component.Wake();
            }
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                _components.ForEach(component => component.Wake());
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Time
    {
        private static readonly Stopwatch _sinceStartup = Stopwatch.StartNew();
        public static float realtimeSinceStartup
        {
            get { return (float)_sinceStartup.Elapsed.TotalSeconds; }
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        // The device is an Android one unless a test or a run says otherwise
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        // Online unless a test or a run puts the device offline
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
