// Stand-in for Unity's coroutine types: YieldInstruction, Coroutine, WaitForSeconds (scaled time)
// and AsyncOperation (done at once). A coroutine that yields an object with a bool isDone (WWW,
// AsyncOperation) waits until it is true; one that yields an IEnumerator runs it nested.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly MonoBehaviour _owner;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _wait;
        private float _resumeAt;
        private int _frame;
        internal bool _done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _stack.Push(routine);
        }

        // Not twice in one frame, and only once what it yielded is over.
        internal bool Ready()
        {
            if (_done || _frame == Time.frameCount)
                return false;
            switch (_wait)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= _resumeAt;
                case Coroutine c: return c._done;
            }
            PropertyInfo isDone = _wait.GetType().GetProperty("isDone", BindingFlags.Public | BindingFlags.Instance);
            return isDone == null || isDone.PropertyType != typeof(bool) || (bool)isDone.GetValue(_wait);
        }

        internal void Step()
        {
            _frame = Time.frameCount;
            while (!_done && _stack.Count > 0)
            {
                IEnumerator e = _stack.Peek();
                try
                {
                    if (!e.MoveNext())
                    {
                        _stack.Pop();
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                    break;
                }
                if (e.Current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                _wait = e.Current;
                if (_wait is WaitForSeconds w)
                    _resumeAt = Time.time + w._seconds;
                return;
            }
            _done = true;
            _owner._coroutines.Remove(this);
        }
    }
}
