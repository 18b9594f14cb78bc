// Stand-in for UnityEngine.Coroutine and the yield instructions: each yield resumes on a later frame; WaitForSeconds waits
// that much frame time; a nested IEnumerator, a Coroutine or an AsyncOperation is waited for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    /// <summary>Waited for until isDone (a web request or a load the host runs).</summary>
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; protected set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object wait;
        private float waitLeft;
        internal int lastFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
        }

        /// <summary>Runs until the next yield; a nested IEnumerator starts at once and the outer one goes on when it ends.</summary>
        internal void Step()
        {
            lastFrame = Time.frameCount;
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (done)
                    return;
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                var nested = top.Current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                wait = top.Current;
                var seconds = wait as WaitForSeconds;
                var realtime = wait as WaitForSecondsRealtime;
                waitLeft = seconds != null ? seconds.seconds : realtime != null ? realtime.seconds : 0f;
                return;
            }
        }

        /// <summary>Called once a frame after the one it last ran in: whether what it waits for is over.</summary>
        internal bool Ready(float delta)
        {
            if (wait is WaitForSeconds || wait is WaitForSecondsRealtime)
            {
                waitLeft -= delta;
                return waitLeft <= 1e-5f;
            }
            var other = wait as Coroutine;
            if (other != null)
                return other.done;
            var operation = wait as AsyncOperation;
            return operation == null || operation.isDone;
        }
    }
}
