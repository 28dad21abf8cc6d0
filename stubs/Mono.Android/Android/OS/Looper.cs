// Stand-in for Android (Xamarin's Mono.Android): the message loop of a thread. The main looper
// is the UI thread's queue that the host pumps until it is idle.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic] static Looper current;
        static Looper main;

        readonly Queue<Action> queue = new Queue<Action>();
        int waiting;
        int busy;

        public Thread Thread { get; private set; }

        public static Looper MainLooper => main;
        public static Looper MyLooper() => current;

        public static void Prepare()
        {
            if (current != null) throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            current = new Looper { Thread = System.Threading.Thread.CurrentThread };
        }

        internal static void PrepareMainLooper()
        {
            Prepare();
            main = current;
        }

        /// <summary>
        /// Runs the queue of the calling thread. It returns only when a message throws; the
        /// exception leaves Loop (a nested Loop is left this way, as on Android).
        /// </summary>
        public static void Loop()
        {
            Looper looper = current ?? throw new Java.Lang.RuntimeException("No Looper; Looper.Prepare() wasn't called on this thread.");
            while (true)
            {
                Action message = looper.Take();
                Interlocked.Increment(ref looper.busy);
                try { message(); }
                finally { Interlocked.Decrement(ref looper.busy); }
            }
        }

        Action Take()
        {
            lock (queue)
            {
                while (queue.Count == 0)
                {
                    waiting++;
                    Monitor.Wait(queue);
                    waiting--;
                }
                return queue.Dequeue();
            }
        }

        internal void Post(Action message)
        {
            lock (queue)
            {
                queue.Enqueue(message);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>True when nothing is queued and the looper thread waits for a message.</summary>
        internal bool IsIdle
        {
            get { lock (queue) return queue.Count == 0 && waiting > 0; }
        }

        internal bool IsCurrentThread => current == this;
    }
}
