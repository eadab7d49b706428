// Stand-in for Unity's Android Java bridge. There is no Java VM here: objects can be made, calls are logged once per method and return the default value.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        static readonly HashSet<string> s_Warned = new HashSet<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public string className { get; }

        void NoJvm(string methodName)
        {
            lock (s_Warned)
                if (s_Warned.Add(className + "." + methodName))
                    Debug.LogWarning($"AndroidJavaObject: no Java runtime, {className}.{methodName} does nothing");
        }

        public void CallStatic(string methodName, params object[] args) => NoJvm(methodName);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { NoJvm(methodName); return default; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
