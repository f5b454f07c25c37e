// Stand-in for the Unity engine (not the engine itself): scripts, coroutines and what they yield.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool enabledSelf = true;

        public bool enabled
        {
            get => enabledSelf;
            set
            {
                enabledSelf = value;
                Sync();
            }
        }

        /// <summary>Enabled on an active object, and OnEnable sent.</summary>
        public bool isActiveAndEnabled => on;

        internal override bool Enabled => enabledSelf;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        /// <summary>Runs the body at once up to its first yield; the frames go on with the rest.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Coroutine running = new Coroutine { owner = this, body = routine };
            if (routine.MoveNext()) running.Yielded();
        }

        /// <summary>Starts the coroutine that this script's method of that name returns.</summary>
        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    internal class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        private int frame;
        private float since;

        internal void Yielded()
        {
            frame = Time.frameCount;
            since = Time.time;
            if (!Engine.coroutines.Contains(this)) Engine.coroutines.Add(this);
        }

        /// <summary>Resumes the body once what it yielded is over, never in the frame it yielded in.</summary>
        internal void Step()
        {
            if (Time.frameCount == frame) return;
            if (body.Current is WaitForSeconds wait && Time.time < since + wait.seconds) return;
            if (body.Current is WaitUntil until && !until.predicate()) return;
            if (body.MoveNext()) Yielded();
            else Engine.coroutines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitUntil
    {
        internal Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }
}
