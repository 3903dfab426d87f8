// Stand-in for the Unity engine (UnityEngine): AndroidJavaClass/AndroidJavaObject on a device: calls reach nothing and return defaults,
// except the static calls on the Nortator SDK's Java plugin class, which reach its stand-in (NortatorPlugin/).
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        public string className { get; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        // Java objects asked for come back as blank objects, other results as their default.
        static T Default<T>(string name) => typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject(name) : default;

        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => Default<T>(methodName);
        object Plugin(string methodName, object[] args) => className == NortatorPlugin.NortatorPluginActivity.ClassName ? NortatorPlugin.NortatorPluginActivity.CallStatic(methodName, args) : null;

        public void CallStatic(string methodName, params object[] args) => Plugin(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Plugin(methodName, args) is T result ? result : Default<T>(methodName);
        public T Get<T>(string fieldName) => Default<T>(fieldName);
        public T GetStatic<T>(string fieldName) => Default<T>(fieldName);
        public void Set<T>(string fieldName, T value) { }
        public void SetStatic<T>(string fieldName, T value) { }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
