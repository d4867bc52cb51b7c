// Stand-in for Unity's engine (UnityEngine): MonoBehaviour with its timers and coroutines, and what coroutines yield.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Keeps timers and coroutines in the engine loop's lists, keyed by their owner.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// A method name with no match is silently skipped when due, whereas Unity logs an error.
        /// </summary>
        public void Invoke(string methodName, float time) { EngineLoop.AddTimer(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddTimer(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineLoop.timers.RemoveAll(t => t.owner == this); }
        public void CancelInvoke(string methodName) { EngineLoop.timers.RemoveAll(t => t.owner == this && t.method == methodName); }
        public bool IsInvoking(string methodName) { return EngineLoop.timers.Exists(t => t.owner == this && t.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { EngineLoop.coroutines.RemoveAll(c => c.owner == this && c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { EngineLoop.coroutines.Remove(routine); }
        public void StopAllCoroutines() { EngineLoop.coroutines.RemoveAll(c => c.owner == this); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A yield value that holds its coroutine while keepWaiting is true (WWW is one).
    public abstract class CustomYieldInstruction
    {
        /// <summary>
        /// Unity's version also implements IEnumerator, but this one does not.
        /// </summary>
        public abstract bool keepWaiting { get; }
    }
}
