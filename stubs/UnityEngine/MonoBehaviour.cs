// Stand-in for UnityEngine.MonoBehaviour: the base of scripts. The engine calls their messages by
// name (Awake, OnEnable, Start, Update, ...); coroutines run after Update each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool _awoken, _started, _live;
        [NonSerialized] internal List<Coroutine> _coroutines = new List<Coroutine>();

        protected MonoBehaviour() { }

        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            _coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in _coroutines)
                c._done = true;
            _coroutines.Clear();
        }

        public static void print(object message) => Debug.Log(message);
    }
}
