// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions (UnityEngine): not the engine, just enough for the scripts to run.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCo(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCo(this, c => c._root == routine); }
        public void StopAllCoroutines() { Engine.StopCo(this, c => true); }
        // By the method's name, as Unity does: StopCoroutine(name) stops only those that StartCoroutine(name) started.
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            var co = Engine.StartCo(this, (IEnumerator)m.Invoke(this, null));
            if (co != null) co._method = methodName;
            return co;
        }
        public void StopCoroutine(string methodName) { Engine.StopCo(this, c => c._method == methodName); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _root;
        internal string _method;
        internal readonly List<IEnumerator> _stack = new List<IEnumerator>();
        internal object _wait;
        internal double _until = -1;
        internal bool _endOfFrame, _done;
        internal int _frame;
        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
