// Stand-in for Android (Xamarin's Mono.Android): handlers and messages on a looper's queue.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        readonly Action<Message> handleMessage;

        /// <summary>
        /// On a thread without a looper, this falls back to the main looper, where Android's
        /// Handler() throws instead.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper) { this.looper = looper; }
        public Handler(Action<Message> handler) : this() { handleMessage = handler; }

        public Looper Looper => looper;

        public virtual void HandleMessage(Message msg) { }

        public void DispatchMessage(Message msg)
        {
            if (handleMessage != null) handleMessage(msg); else HandleMessage(msg);
        }

        public bool Post(Action action) { looper.Post(action); return true; }

        public bool PostDelayed(Action action, long delayMillis)
        {
            new System.Threading.Timer(_ => looper.Post(action), null, delayMillis, System.Threading.Timeout.Infinite);
            return true;
        }

        public bool SendMessage(Message msg) { msg.Target = this; looper.Post(() => DispatchMessage(msg)); return true; }
        public bool SendEmptyMessage(int what) => SendMessage(ObtainMessage(what));

        public Message ObtainMessage() => new Message { Target = this };
        public Message ObtainMessage(int what) => new Message { Target = this, What = what };
        public Message ObtainMessage(int what, Java.Lang.Object obj) => new Message { Target = this, What = what, Obj = obj };
        public Message ObtainMessage(int what, int arg1, int arg2) => new Message { Target = this, What = what, Arg1 = arg1, Arg2 = arg2 };
        public Message ObtainMessage(int what, int arg1, int arg2, Java.Lang.Object obj) => new Message { Target = this, What = what, Arg1 = arg1, Arg2 = arg2, Obj = obj };
    }

    public sealed class Message : Java.Lang.Object
    {
        Bundle data;
        public int What { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Handler Target { get; set; }
        public Bundle Data { get => data ?? (data = new Bundle()); set => data = value; }
        public void SendToTarget() { Target.SendMessage(this); }
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void PutString(string key, string value) { values[key] = value; }
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public void PutInt(string key, int value) { values[key] = value; }
        public int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public bool ContainsKey(string key) => values.ContainsKey(key);
    }
}
