// Stand-in for Firebase Analytics (an analytics service): the dependency check answers Available; events are recorded and logged.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableDisabled, UnavailableInvalid, UnavailableMissing, UnavailablePermission, UnavailableUpdaterequired, UnavailableUpdating, UnavailableOther }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;
        public Parameter(string name, long value) { Name = name; Value = value; }
        public override string ToString() { return Name + "=" + Value; }
    }

    public static class FirebaseAnalytics
    {
        // Every logged event in order: name and parameters. Lock on it when reading from a test.
        public static readonly List<KeyValuePair<string, Parameter[]>> events = new List<KeyValuePair<string, Parameter[]>>();
        public static bool collectionEnabled;

        public static void SetAnalyticsCollectionEnabled(bool enabled) { collectionEnabled = enabled; }

        public static void LogEvent(string name) { LogEvent(name, new Parameter[0]); }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            parameters = parameters ?? new Parameter[0];
            lock (events) events.Add(new KeyValuePair<string, Parameter[]>(name, parameters));
            UnityEngine.Debug.Log("Firebase event " + name + (parameters.Length > 0 ? " " + string.Join<Parameter>(" ", parameters) : ""));
        }
    }
}
