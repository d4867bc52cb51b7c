// Stand-in for Unity's engine (UnityEngine): AndroidJavaObject / AndroidJavaClass with no Java behind them; each call is recorded and answers a default value.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        // Every call made, as "className.method".
        public static readonly List<string> calls = new List<string>();

        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        void Record(string method) { calls.Add(className + "." + method); }

        // A new AndroidJavaObject where one is asked for, so that chained calls go on; default(T) otherwise.
        T Answer<T>(string method)
        {
            Record(method);
            if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass(className + "." + method);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + method);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Record(methodName); }
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) { Record(methodName); }
        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName); }
        public T Get<T>(string fieldName) { return Answer<T>(fieldName); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
