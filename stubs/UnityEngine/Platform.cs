// Stand-in for UnityEngine's platform pieces: AssetBundle and AndroidJavaObject (no bundles and no Java here: plain objects that log their calls).
using System;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject " + className + "." + methodName + " (no Java here)"); }
        public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
        public void Dispose() { }
    }
}
